// Stand-in for Internet Explorer's ActiveX WebBrowser control (the AxSHDocVw and SHDocVw interop
// assemblies), which exist only on Windows. It is a plain control: it shows no page and reaches no
// network; Navigate records the address, and the properties hold their values.
namespace AxSHDocVw
{
	using System.ComponentModel;
	using System.Windows.Forms;

	public delegate void DWebBrowserEvents2_DocumentCompleteEventHandler(object sender, DWebBrowserEvents2_DocumentCompleteEvent e);

	public class DWebBrowserEvents2_DocumentCompleteEvent
	{
	}

	public class AxWebBrowser : Control, ISupportInitialize
	{
		public event DWebBrowserEvents2_DocumentCompleteEventHandler DocumentComplete;

		public bool Silent { get; set; }
		public AxHost.State OcxState { get; set; }
		public object Document { get; set; }
		public string LocationName { get; set; }
		public string LocationURL { get; set; }
		public SHDocVw.tagREADYSTATE ReadyState { get; set; }

		public void Navigate(string URL)
		{
			LocationURL = URL;
		}

		public void Stop()
		{
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}

namespace SHDocVw
{
	public enum tagREADYSTATE
	{
		READYSTATE_UNINITIALIZED = 0,
		READYSTATE_LOADING = 1,
		READYSTATE_LOADED = 2,
		READYSTATE_INTERACTIVE = 3,
		READYSTATE_COMPLETE = 4
	}
}
