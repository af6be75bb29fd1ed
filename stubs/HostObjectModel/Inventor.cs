// Stand-in for the object model of the host CAD program (namespace Inventor), which parts 006, 007 and
// 009 run inside. The host is not rebuilt: these are plain objects with only the members that the
// parts call, which the host's part (the example, a test) fills in.
using System.Collections;
using System.Collections.Generic;

namespace Inventor
{
    public class Application
    {
        public ApplicationAddIns ApplicationAddIns { get; } = new ApplicationAddIns();
        public Document ActiveEditDocument { get; set; }
        public GeneralOptions GeneralOptions { get; } = new GeneralOptions();
        public int MainFrameHWND { get; set; }
    }

    public class GeneralOptions
    {
        public string TextAppearance { get; set; }
        public int TextSize { get; set; }
    }

    public class ApplicationAddIns : IEnumerable
    {
        readonly List<ApplicationAddIn> m_addIns = new List<ApplicationAddIn>();

        public void Add(ApplicationAddIn addIn)
        {
            m_addIns.Add(addIn);
        }

        public IEnumerator GetEnumerator()
        {
            return m_addIns.GetEnumerator();
        }
    }

    public class ApplicationAddIn
    {
        public ApplicationAddIn(string clientId, object automation)
        {
            ClientId = clientId;
            Automation = automation;
        }

        public string ClientId { get; }
        public object Automation { get; }
    }

    public class Document
    {
        public Document(string displayName)
        {
            DisplayName = displayName;
        }

        public string DisplayName { get; }
    }

    public class NameValueMap : IEnumerable<KeyValuePair<string, object>>
    {
        readonly List<KeyValuePair<string, object>> m_values = new List<KeyValuePair<string, object>>();

        public void Add(string name, object value)
        {
            m_values.Add(new KeyValuePair<string, object>(name, value));
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
        {
            return m_values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
