/*
 * Owner-draws classic menu items with an optional small icon from an embedded resource, a
 * hand-underlined access key and a right-aligned shortcut text, and can put the same icons into
 * toolbar image lists. Add registers the MeasureItem and DrawItem handlers and stores the item's
 * icon in MiIcon. The toolbar and image lists must be set with an Init overload before Add is
 * called with a non-negative ListDif, because Add only fills lists that are already set. The font
 * comes from Init(Font), or from the system menu font at the first measure.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System;
using System.Reflection;

public class MenuIcon
{
	/// <summary>
	/// This stays null until Init(Font) runs or until the first MeasureItem falls back to the
	/// system menu font.
	/// </summary>
	private Font font = null;
	/// <summary>
	/// This is the left offset of the menu text, set in Add to the small icon width plus 3, so 16
	/// gives 19.
	/// </summary>
	private int iconsize = 0;
	private Hashtable MiIcon = new Hashtable();
	/// <summary>
	/// This holds a cached padding correction for MeasureString; 0 means it has not been computed
	/// yet, and Init(Font) resets it.
	/// </summary>
	private float MeasureItemDif = 0;
	private ToolBar toolbar1 = null;
	private ImageList imagelist16x16 = null;
	private ImageList imagelist32x32 = null;

	public MenuIcon()
	{
	}

	private void miDrawItem(object sender, DrawItemEventArgs e) 
	{
		bool disabled = (e.State & DrawItemState.Disabled) == DrawItemState.Disabled;
		// A selected item is filled with the highlight back color and any other item with the menu
		// color.
		if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
		{
			e.DrawFocusRectangle();
			SolidBrush BrushBack = new SolidBrush(e.BackColor);
			e.Graphics.FillRectangle(BrushBack,
				e.Bounds.Left,
				e.Bounds.Top,
				e.Bounds.Width,
				e.Bounds.Height
				);
			BrushBack.Dispose();
		}
		else
		{
			e.Graphics.FillRectangle(SystemBrushes.Menu,
				e.Bounds.Left,
				e.Bounds.Top,
				e.Bounds.Width,
				e.Bounds.Height
				);
		}
		if ((e.State & DrawItemState.Checked) == DrawItemState.Checked)
		{
			// A checked item gets a dark square as wide as the item is tall, with a
			// control-colored inset 2 pixels in on each side, so a height of 19 gives a 15 by 15
			// inner box.
			SolidBrush BrushCheck = new SolidBrush(Color.FromArgb(8,33,107));
			e.Graphics.FillRectangle(BrushCheck,
				e.Bounds.Left,
				e.Bounds.Top,
				e.Bounds.Height,
				e.Bounds.Height
				);
			BrushCheck.Dispose();
			e.Graphics.FillRectangle(SystemBrushes.Control,
				e.Bounds.Left+2,
				e.Bounds.Top+2,
				e.Bounds.Height-4,
				e.Bounds.Height-4
				);
		}
		if (MiIcon.ContainsKey(sender))
		{
			// A resized copy is drawn and disposed on each paint, while the stored icon stays in
			// MiIcon.
			Icon ic = new Icon((Icon)MiIcon[sender],SystemInformation.SmallIconSize);
			if (disabled)
			{
				Bitmap bm = ic.ToBitmap();
				ControlPaint.DrawImageDisabled(e.Graphics,bm,e.Bounds.X+1,e.Bounds.Y+1,e.BackColor);
				bm.Dispose();
			}
			else
				e.Graphics.DrawIcon(ic,e.Bounds.X+1,e.Bounds.Y+1);
			ic.Dispose();
		}

		// A disabled item uses the shared system brush; any other item gets a new brush in its
		// fore color.
		SolidBrush BrushText = (SolidBrush)(disabled ? SystemBrushes.ControlDark : new SolidBrush(e.ForeColor));
		RectangleF r = new RectangleF(iconsize,e.Bounds.Top+2,e.Bounds.Width,e.Bounds.Height);
		string mytext = ((MenuItem)sender).Text;
		// The text is split at the first '&' only: "Fi&le" draws "Fi", then an underlined "l",
		// then "e".
		string[] ar = mytext.Split(new char[] {'&'},2);
		if (ar.Length>1 && (e.State & DrawItemState.NoAccelerator) != DrawItemState.NoAccelerator)
		{
			if (ar[0] != "")
			{
				e.Graphics.DrawString(ar[0],font,BrushText,r);
				r.X+=MeasureString(ar[0],e.Graphics);
			}
			string next = ar[1].Substring(0,1);
			Font UnderlineFont = new Font(font,FontStyle.Underline);
			RectangleF r2 = r;
			float w = MeasureString(next, e.Graphics);
			// The underlined run is clipped to the width of one glyph plus 2 pixels.
			r2.Width = (int)w +2;
			e.Graphics.DrawString(next,UnderlineFont,BrushText,r2);
			UnderlineFont.Dispose();
			r.X+=w;
			next = ar[1].Substring(1);
			e.Graphics.DrawString(next,font,BrushText,r);
		}
		else
		{
			// Without an '&', or when the system hides accelerators, the text is drawn with every
			// '&' removed.
			e.Graphics.DrawString(MaakTekst(sender),font,BrushText,r);
		}
		if (((MenuItem)sender).ShowShortcut && ((MenuItem)sender).Shortcut != Shortcut.None)
		{
			SizeF sz = e.Graphics.MeasureString(MaakShortCutTekst(sender),font);
			// The shortcut is right-aligned by starting it at the item width minus its own
			// measured width.
			r.X = r.Width-sz.Width;
			e.Graphics.DrawString(MaakShortCutTekst(sender),font,BrushText,r);
		}
		// A system brush is shared and is not disposed.
		if (!disabled)
			BrushText.Dispose();
	}

	private float MeasureString(string s, Graphics g)
	{
		if (s=="")
			return 0;
		else
		{
			// Graphics.MeasureString pads each result, so the padding is estimated as 2×width("A")
			// − width("AA"). If "A" measures 12 and "AA" 20, the padding is 4, and a string
			// measuring 30 counts as 26.
			if (MeasureItemDif == 0)
				MeasureItemDif = 2 * g.MeasureString("A",font).Width - g.MeasureString("AA",font).Width;
			return g.MeasureString(s,font).Width - MeasureItemDif;
		}
	}

	private void miMeasureItem(object sender, MeasureItemEventArgs e) 
	{
		if (font == null)
			Init(SystemInformation.MenuFont);
		// The width covers the visible text, the shortcut text and the icon column, and the height
		// is the system menu height.
		float w = MeasureString(MaakTekst(sender) + MaakShortCutTekst(sender),e.Graphics);
		e.ItemHeight = SystemInformation.MenuHeight;
		e.ItemWidth = (int)w + iconsize;
	}

	private string MaakShortCutTekst(object sender)
	{
		if (((MenuItem)sender).Shortcut == Shortcut.None || !((MenuItem)sender).ShowShortcut)
			return "";
		else
			return " " + ((MenuItem)sender).Shortcut.ToString().Replace("Alt","Alt+").Replace("Ctrl","Ctrl+").Replace("Shift","Shift+");
	}

	private string MaakTekst(object sender)
	{
		return ((MenuItem)sender).Text.Replace("&","");
	}

	public void Init(Font f)
	{
		this.font = f;
		MeasureItemDif = 0;
	}

	public void Init(Font f, System.Windows.Forms.ToolBar tb, ImageList il16x16)
	{
		Init(f);
		Init(tb,il16x16,null);
	}

	public void Init(Font f, System.Windows.Forms.ToolBar tb, ImageList il16x16, ImageList il32x32)
	{
		Init(f);
		Init(tb,il16x16,il32x32);
	}

	public void Init(System.Windows.Forms.ToolBar tb, ImageList il16x16)
	{
		Init(tb,il16x16,null);
	}

	public void Init(System.Windows.Forms.ToolBar tb, ImageList il16x16, ImageList il32x32)
	{
		toolbar1 = tb;
		// The small list is assigned after the large one, so when both are given the toolbar ends
		// up using the small list.
		if (il32x32 != null)
		{
			imagelist32x32 = il32x32;
			il32x32.ImageSize = new Size(SystemInformation.IconSize.Width, SystemInformation.IconSize.Height);
			tb.ImageList = il32x32;
		}
		if (il16x16 != null)
		{
			imagelist16x16 = il16x16;
			il16x16.ImageSize = new Size(SystemInformation.SmallIconSize.Width,SystemInformation.SmallIconSize.Height);
			tb.ImageList = il16x16;
		}
	}

	public void Add(System.Windows.Forms.MenuItem mi)
	{
		Add(mi,null,-1);
	}
	public void Add(System.Windows.Forms.MenuItem mi, string iconResourceName)
	{
		Add(mi,iconResourceName,-1);
	}
	public void Add(System.Windows.Forms.MenuItem mi, string iconResourceName, int ListDif)
	{
		// Without a resource name, the item is still owner-drawn but has no icon.
		if (iconResourceName!=null)
		{
			try
			{
				Icon ic = new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream(iconResourceName),SystemInformation.SmallIconSize.Width,SystemInformation.SmallIconSize.Height);
				MiIcon.Add(mi,ic);
				if (imagelist16x16 != null && ListDif >= 0)
				{
					imagelist16x16.Images.Add(ic);
					// ListDif links the new image to a toolbar button: the button at the image's
					// index plus ListDif gets it. For example, the third image, index 2, with
					// ListDif 1 goes to button 3.
					toolbar1.Buttons[imagelist16x16.Images.Count + ListDif-1].ImageIndex = imagelist16x16.Images.Count-1;
				}
				if (imagelist32x32 != null && ListDif >= 0)
				{
					ic = new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream(iconResourceName),SystemInformation.IconSize.Width,SystemInformation.IconSize.Height);
					imagelist32x32.Images.Add(ic);
					toolbar1.Buttons[imagelist32x32.Images.Count + ListDif-1].ImageIndex = imagelist32x32.Images.Count-1;
				}
			}
			catch
			{
			}
		}
		// This is set on every Add, even without an icon, so all items start their text at the
		// same x position.
		iconsize = SystemInformation.SmallIconSize.Width + 3;
		mi.OwnerDraw = true;
		mi.MeasureItem += new MeasureItemEventHandler(miMeasureItem);
		mi.DrawItem += new DrawItemEventHandler(miDrawItem);
	}
}
