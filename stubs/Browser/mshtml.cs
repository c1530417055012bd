// Stand-in for Internet Explorer's page model (the mshtml interop assembly), which exists only on
// Windows. It holds no HTML: the properties hold their values and the methods do nothing more.
namespace mshtml
{
	using System.Collections;

	public interface IHTMLDocument2
	{
	}

	public interface IHTMLElement
	{
		string tagName { get; }
		string id { get; }
		string innerHTML { get; }
	}

	public interface IHTMLDOMNode
	{
		IHTMLDOMNode nextSibling { get; }
	}

	public interface IHTMLElementCollection : IEnumerable
	{
		int length { get; }
		object item(object name, object index);
	}

	public class HTMLDocumentClass : IHTMLDocument2
	{
		public IHTMLElementCollection all { get; set; }
		public IHTMLElement body { get; set; }
		public IHTMLElementCollection forms { get; set; }
	}

	public class HTMLInputElementClass
	{
		public short tabIndex { get; set; }
		public string tagName { get; set; }
		public string type { get; set; }
		public string value { get; set; }

		public void click()
		{
		}
	}

	public class HTMLButtonElementClass
	{
		public short tabIndex { get; set; }

		public void click()
		{
		}
	}

	public class HTMLAnchorElementClass
	{
		public string innerText { get; set; }

		public void click()
		{
		}
	}

	public class HTMLSelectElementClass
	{
		public object options { get; set; }
		public IHTMLDOMNode firstChild { get; set; }

		/// <summary>
		/// Gives 0 whatever options are set, where the real select element reports how many options
		/// it holds.
		/// </summary>
		public int IHTMLSelectElement_get_length()
		{
			return 0;
		}

		public void IHTMLSelectElement_set_selectedIndex(int index)
		{
		}

		/// <summary>
		/// Gives null, where the real select element returns the value of its selected option.
		/// </summary>
		public string IHTMLSelectElement_get_value()
		{
			return null;
		}
	}

	public class HTMLOptionElementClass : IHTMLDOMNode
	{
		public object value { get; set; }
		public string outerText { get; set; }
		public IHTMLDOMNode nextSibling { get; set; }
	}

	public class HTMLFormElementClass
	{
		public string action { get; set; }

		public void submit()
		{
		}
	}
}
