// Stand-in for Windows UI Automation (UIAutomationClient), which Mono lacks: finds the windows
// that the programs of this machine serve through AutomationHost, and reads and drives them.
namespace System.Windows.Automation
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Net.Sockets;
    using System.Runtime.Remoting;
    using System.Runtime.Remoting.Channels;
    using System.Runtime.Remoting.Channels.Tcp;
    using System.Windows.Automation.Provider;

    /// <summary>An element of the automation tree: the desktop, a window, a control or an item.</summary>
    public sealed class AutomationElement
    {
        public static readonly AutomationProperty ClassNameProperty = AutomationElementIdentifiers.ClassNameProperty;
        public static readonly AutomationProperty ControlTypeProperty = AutomationElementIdentifiers.ControlTypeProperty;
        public static readonly AutomationProperty NameProperty = AutomationElementIdentifiers.NameProperty;

        /// <summary>The element in the serving program; null for the desktop.</summary>
        private readonly RemoteElement myRemote;

        private AutomationElement(RemoteElement remote)
        {
            myRemote = remote;
        }

        /// <summary>Gets the desktop, whose children are the windows that running programs serve.</summary>
        public static AutomationElement RootElement
        {
            get { return new AutomationElement(null); }
        }

        /// <summary>Gets the element's current properties.</summary>
        public AutomationElementInformation Current
        {
            get { return new AutomationElementInformation(this); }
        }

        public AutomationElement FindFirst(TreeScope scope, Condition condition)
        {
            List<AutomationElement> found = Find(scope, condition);
            return found.Count == 0 ? null : found[0];
        }

        public AutomationElementCollection FindAll(TreeScope scope, Condition condition)
        {
            return new AutomationElementCollection(Find(scope, condition));
        }

        public object GetCurrentPattern(AutomationPattern pattern)
        {
            object patternObject;
            if (!TryGetCurrentPattern(pattern, out patternObject))
            {
                throw new InvalidOperationException("The element does not support the pattern.");
            }

            return patternObject;
        }

        public bool TryGetCurrentPattern(AutomationPattern pattern, out object patternObject)
        {
            patternObject = null;
            // Only the Invoke, Value and ExpandCollapse patterns are ever returned by this stub.
            // Any other pattern gives false even where the element supports it, unlike UI
            // Automation, which returns every pattern an element supports.
            if (myRemote != null && myRemote.HasPattern(pattern.Id))
            {
                if (pattern == InvokePattern.Pattern)
                {
                    patternObject = new InvokePattern(myRemote);
                }
                else if (pattern == ValuePattern.Pattern)
                {
                    patternObject = new ValuePattern(myRemote);
                }
                else if (pattern == ExpandCollapsePattern.Pattern)
                {
                    patternObject = new ExpandCollapsePattern(myRemote);
                }
            }

            return patternObject != null;
        }

        internal object GetValue(AutomationProperty property)
        {
            return myRemote == null ? null : myRemote.GetValue(property.Id);
        }

        internal AutomationElement Navigate(NavigateDirection direction)
        {
            // For the desktop this gives null in every direction, unlike UI Automation, where the
            // root element has the top-level windows as children. TreeWalker therefore cannot step
            // from RootElement to a window here; only FindFirst and FindAll reach the windows,
            // through Children.
            RemoteElement next = myRemote == null ? null : myRemote.Navigate(direction);
            return next == null ? null : new AutomationElement(next);
        }

        /// <summary>Gets the windows that the running programs serve; a program that has exited is skipped.</summary>
        private static List<RemoteElement> ServedWindows()
        {
            List<RemoteElement> windows = new List<RemoteElement>();
            if (ChannelServices.GetChannel("tcp") == null)
            {
                ChannelServices.RegisterChannel(new TcpClientChannel(), false);
            }

            string[] files = Directory.Exists(AutomationHost.Folder) ? Directory.GetFiles(AutomationHost.Folder, "*.url") : new string[0];
            foreach (string file in files)
            {
                try
                {
                    if (!Process.GetProcessById(int.Parse(Path.GetFileNameWithoutExtension(file))).HasExited)
                    {
                        Desktop desktop = (Desktop)Activator.GetObject(typeof(Desktop), File.ReadAllText(file));
                        windows.AddRange(desktop.GetWindows());
                    }
                }
                catch (Exception e) when (e is ArgumentException || e is IOException || e is SocketException || e is RemotingException)
                {
                    // Not running, or gone while it was asked.
                }
            }

            return windows;
        }

        private List<AutomationElement> Children()
        {
            List<AutomationElement> children = new List<AutomationElement>();
            if (myRemote == null)
            {
                children.AddRange(ServedWindows().ConvertAll(window => new AutomationElement(window)));
            }

            for (AutomationElement child = Navigate(NavigateDirection.FirstChild); child != null; child = child.Navigate(NavigateDirection.NextSibling))
            {
                children.Add(child);
            }

            return children;
        }

        /// <summary>Finds the children, or all descendants, that meet the condition, in tree order.</summary>
        private List<AutomationElement> Find(TreeScope scope, Condition condition)
        {
            List<AutomationElement> found = new List<AutomationElement>();
            foreach (AutomationElement child in Children())
            {
                if (condition.Matches(child))
                {
                    found.Add(child);
                }

                // Unlike UI Automation, the element itself is never tested here. A scope with the
                // Element flag, such as Subtree, still gives only matching children and their
                // descendants. Only the Descendants flag changes the result, and any scope without
                // it is treated as Children.
                if ((scope & TreeScope.Descendants) != 0)
                {
                    found.AddRange(child.Find(scope, condition));
                }
            }

            return found;
        }
    }

    /// <summary>The current properties of an element.</summary>
    public struct AutomationElementInformation
    {
        private readonly AutomationElement myElement;

        internal AutomationElementInformation(AutomationElement element)
        {
            myElement = element;
        }

        public string Name
        {
            get { return myElement.GetValue(AutomationElementIdentifiers.NameProperty) as string ?? string.Empty; }
        }

        public Rect BoundingRectangle
        {
            get
            {
                object bounds = myElement.GetValue(AutomationElementIdentifiers.BoundingRectangleProperty);
                return bounds is Rect ? (Rect)bounds : Rect.Empty;
            }
        }
    }

    /// <summary>The elements that a search found.</summary>
    public class AutomationElementCollection : IEnumerable
    {
        /// <summary>
        /// Unlike UI Automation's collection, this one can only be enumerated. It has no Count and
        /// no indexer.
        /// </summary>
        private readonly List<AutomationElement> myElements;

        internal AutomationElementCollection(List<AutomationElement> elements)
        {
            myElements = elements;
        }

        public IEnumerator GetEnumerator()
        {
            return myElements.GetEnumerator();
        }
    }

    /// <summary>A condition that an element meets or not.</summary>
    public abstract class Condition
    {
        internal abstract bool Matches(AutomationElement element);
    }

    /// <summary>Met by the elements whose property has the given value.</summary>
    public class PropertyCondition : Condition
    {
        private readonly AutomationProperty myProperty;
        private readonly object myValue;

        public PropertyCondition(AutomationProperty property, object value)
        {
            myProperty = property;
            // Providers answer a control type with its identifier.
            ControlType type = value as ControlType;
            myValue = type == null ? value : type.Id;
        }

        internal override bool Matches(AutomationElement element)
        {
            return Equals(element.GetValue(myProperty), myValue);
        }
    }

    /// <summary>Walks the control view of the tree.</summary>
    public sealed class TreeWalker
    {
        /// <summary>
        /// Unlike UI Automation's control view, this walker applies no filter. It steps through
        /// every element that the providers return, including those that are not control elements,
        /// which the real control view skips.
        /// </summary>
        public static readonly TreeWalker ControlViewWalker = new TreeWalker();

        private TreeWalker()
        {
        }

        public AutomationElement GetFirstChild(AutomationElement element)
        {
            return element.Navigate(NavigateDirection.FirstChild);
        }

        public AutomationElement GetLastChild(AutomationElement element)
        {
            return element.Navigate(NavigateDirection.LastChild);
        }

        public AutomationElement GetNextSibling(AutomationElement element)
        {
            return element.Navigate(NavigateDirection.NextSibling);
        }

        public AutomationElement GetPreviousSibling(AutomationElement element)
        {
            return element.Navigate(NavigateDirection.PreviousSibling);
        }
    }

    /// <summary>Invokes an element, such as a button.</summary>
    public class InvokePattern
    {
        public static readonly AutomationPattern Pattern = InvokePatternIdentifiers.Pattern;

        private readonly RemoteElement myRemote;

        internal InvokePattern(RemoteElement remote)
        {
            myRemote = remote;
        }

        public void Invoke()
        {
            myRemote.Invoke();
        }
    }

    /// <summary>Reads and sets an element's value.</summary>
    public class ValuePattern
    {
        public static readonly AutomationPattern Pattern = ValuePatternIdentifiers.Pattern;

        private readonly RemoteElement myRemote;

        internal ValuePattern(RemoteElement remote)
        {
            myRemote = remote;
        }

        public ValuePatternInformation Current
        {
            get { return new ValuePatternInformation(myRemote); }
        }

        public void SetValue(string value)
        {
            myRemote.SetValue(value);
        }

        /// <summary>The current value.</summary>
        public struct ValuePatternInformation
        {
            private readonly RemoteElement myRemote;

            internal ValuePatternInformation(RemoteElement remote)
            {
                myRemote = remote;
            }

            public string Value
            {
                get { return myRemote.Value; }
            }
        }
    }

    /// <summary>Expands and collapses an element.</summary>
    public class ExpandCollapsePattern
    {
        public static readonly AutomationPattern Pattern = ExpandCollapsePatternIdentifiers.Pattern;

        private readonly RemoteElement myRemote;

        internal ExpandCollapsePattern(RemoteElement remote)
        {
            myRemote = remote;
        }

        public ExpandCollapsePatternInformation Current
        {
            get { return new ExpandCollapsePatternInformation(myRemote); }
        }

        public void Expand()
        {
            myRemote.Expand();
        }

        public void Collapse()
        {
            myRemote.Collapse();
        }

        /// <summary>The current state.</summary>
        public struct ExpandCollapsePatternInformation
        {
            private readonly RemoteElement myRemote;

            internal ExpandCollapsePatternInformation(RemoteElement remote)
            {
                myRemote = remote;
            }

            public ExpandCollapseState ExpandCollapseState
            {
                get { return myRemote.ExpandCollapseState; }
            }
        }
    }
}
