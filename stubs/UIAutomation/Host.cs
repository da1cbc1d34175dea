// Stand-in for Windows UI Automation: the part of Windows that serves a program's windows to the
// automation clients of other processes. Here the program serves its own open forms, over .NET
// Remoting on loopback, and publishes its address in one file per process in the temp folder.
namespace System.Windows.Automation
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.Remoting;
    using System.Runtime.Remoting.Channels;
    using System.Runtime.Remoting.Channels.Tcp;
    using System.Windows.Automation.Provider;
    using System.Windows.Forms;

    /// <summary>Serves this program's open forms to the automation clients of this machine.</summary>
    public static class AutomationHost
    {
        /// <summary>Gets the folder in which each serving program publishes its address.</summary>
        internal static string Folder
        {
            get { return Path.Combine(Path.GetTempPath(), "UIAutomationStandIn"); }
        }

        /// <summary>Starts serving on a loopback port that the system picks.</summary>
        public static void Serve()
        {
            Hashtable settings = new Hashtable();
            settings["port"] = 0;
            settings["bindTo"] = "127.0.0.1";
            settings["machineName"] = "127.0.0.1";
            TcpChannel channel = new TcpChannel(settings, null, null);
            ChannelServices.RegisterChannel(channel, false);
            RemotingServices.Marshal(new Desktop(), "desktop");

            Directory.CreateDirectory(Folder);
            string file = Path.Combine(Folder, Process.GetCurrentProcess().Id + ".url");
            File.WriteAllText(file, channel.GetUrlsForUri("desktop")[0]);
            AppDomain.CurrentDomain.ProcessExit += delegate { File.Delete(file); };
        }
    }

    /// <summary>The top-level windows of the serving program.</summary>
    internal sealed class Desktop : MarshalByRefObject
    {
        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>Gets an element for each open form.</summary>
        public RemoteElement[] GetWindows()
        {
            Form[] forms = new Form[Application.OpenForms.Count];
            ((ICollection)Application.OpenForms).CopyTo(forms, 0);
            return Array.ConvertAll(forms, RemoteElement.ForControl);
        }
    }

    /// <summary>One element, as an automation client in another process sees it.</summary>
    internal sealed class RemoteElement : MarshalByRefObject
    {
        private const int WM_GETOBJECT = 0x003D;

        private readonly IRawElementProviderSimple myProvider;

        /// <summary>The provider of the window that hosts this element's provider, if any.</summary>
        private readonly IRawElementProviderSimple myHost;

        /// <summary>The control whose window this element stands for; null inside a control.</summary>
        private readonly Control myControl;

        private RemoteElement(IRawElementProviderSimple provider)
        {
            myProvider = provider;
            myHost = provider.HostRawElementProvider;
            ControlProxy proxy = provider as ControlProxy ?? myHost as ControlProxy;
            myControl = proxy == null ? null : proxy.Control;
        }

        /// <summary>Gets the value of the element's Value pattern.</summary>
        public string Value
        {
            get { return Pattern<IValueProvider>(ValuePatternIdentifiers.Pattern).Value; }
        }

        /// <summary>Gets the state of the element's ExpandCollapse pattern.</summary>
        public ExpandCollapseState ExpandCollapseState
        {
            get { return Pattern<IExpandCollapseProvider>(ExpandCollapsePatternIdentifiers.Pattern).ExpandCollapseState; }
        }

        /// <summary>
        /// Serves a control through the provider that it returns for WM_GETOBJECT, sent on its UI
        /// thread, or else as Windows' own proxies serve it.
        /// </summary>
        internal static RemoteElement ForControl(Control control)
        {
            IRawElementProviderSimple provider = ControlProxy.OnUiThread(control, delegate
            {
                Message message = Message.Create(control.Handle, WM_GETOBJECT, IntPtr.Zero, new IntPtr(-25));
                control.WindowTarget.OnMessage(ref message);
                return AutomationInteropProvider.TakeReturned(message.Result);
            });
            return new RemoteElement(provider ?? new ControlProxy(control));
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>Gets a property; what the provider leaves unanswered comes from its host window, as in Windows.</summary>
        public object GetValue(int propertyId)
        {
            IRawElementProviderFragment fragment = myProvider as IRawElementProviderFragment;
            if (fragment != null && propertyId == AutomationElementIdentifiers.BoundingRectangleProperty.Id)
            {
                return fragment.BoundingRectangle;
            }

            object value = myProvider.GetPropertyValue(propertyId);
            return value == null && myHost != null ? myHost.GetPropertyValue(propertyId) : value;
        }

        /// <summary>Gets a neighbour: inside a control through its fragments, between windows through the controls.</summary>
        public RemoteElement Navigate(NavigateDirection direction)
        {
            IRawElementProviderFragment fragment = myProvider as IRawElementProviderFragment;
            if (fragment != null && (myControl == null ||
                direction == NavigateDirection.FirstChild || direction == NavigateDirection.LastChild))
            {
                IRawElementProviderFragment next = fragment.Navigate(direction);
                return next == null ? null : new RemoteElement(next);
            }

            Control nextControl = ControlProxy.OnUiThread(myControl, () => NextControl(direction));
            return nextControl == null ? null : ForControl(nextControl);
        }

        public bool HasPattern(int patternId)
        {
            return myProvider.GetPatternProvider(patternId) != null;
        }

        public void Invoke()
        {
            Pattern<IInvokeProvider>(InvokePatternIdentifiers.Pattern).Invoke();
        }

        public void SetValue(string value)
        {
            Pattern<IValueProvider>(ValuePatternIdentifiers.Pattern).SetValue(value);
        }

        public void Expand()
        {
            Pattern<IExpandCollapseProvider>(ExpandCollapsePatternIdentifiers.Pattern).Expand();
        }

        public void Collapse()
        {
            Pattern<IExpandCollapseProvider>(ExpandCollapsePatternIdentifiers.Pattern).Collapse();
        }

        private T Pattern<T>(AutomationPattern pattern)
        {
            return (T)myProvider.GetPatternProvider(pattern.Id);
        }

        /// <summary>Gets the control in the given direction, in the order of the Controls collections.</summary>
        private Control NextControl(NavigateDirection direction)
        {
            Control.ControlCollection children = myControl.Controls;
            Control parent = myControl.Parent;
            int index = parent == null ? -1 : parent.Controls.IndexOf(myControl);
            switch (direction)
            {
                case NavigateDirection.Parent:
                    return parent;
                case NavigateDirection.FirstChild:
                    return children.Count > 0 ? children[0] : null;
                case NavigateDirection.LastChild:
                    return children.Count > 0 ? children[children.Count - 1] : null;
                case NavigateDirection.NextSibling:
                    return parent != null && index + 1 < parent.Controls.Count ? parent.Controls[index + 1] : null;
                default:
                    return index > 0 ? parent.Controls[index - 1] : null;
            }
        }
    }

    /// <summary>
    /// Serves a control that has no provider of its own, as Windows' own proxies do: a Form is a
    /// Window, a Button is a Button that can be invoked, any other control is a Pane.
    /// </summary>
    internal sealed class ControlProxy : IRawElementProviderSimple, IInvokeProvider
    {
        internal ControlProxy(Control control)
        {
            Control = control;
        }

        /// <summary>Gets the control served.</summary>
        internal Control Control { get; private set; }

        public ProviderOptions ProviderOptions
        {
            get { return ProviderOptions.ServerSideProvider; }
        }

        public IRawElementProviderSimple HostRawElementProvider
        {
            get { return null; }
        }

        /// <summary>Runs the work on the control's UI thread.</summary>
        internal static T OnUiThread<T>(Control control, Func<T> work)
        {
            return control.InvokeRequired ? (T)control.Invoke(work) : work();
        }

        public object GetPatternProvider(int patternId)
        {
            return Control is Button && patternId == InvokePatternIdentifiers.Pattern.Id ? this : null;
        }

        public object GetPropertyValue(int propertyId)
        {
            return OnUiThread<object>(Control, delegate
            {
                if (propertyId == AutomationElementIdentifiers.NameProperty.Id)
                {
                    return Control.Text;
                }

                if (propertyId == AutomationElementIdentifiers.ControlTypeProperty.Id)
                {
                    return (Control is Form ? ControlType.Window : Control is Button ? ControlType.Button : ControlType.Pane).Id;
                }

                if (propertyId == AutomationElementIdentifiers.ClassNameProperty.Id)
                {
                    return Control.GetType().Name;
                }

                if (propertyId == AutomationElementIdentifiers.AutomationIdProperty.Id)
                {
                    return Control.Name;
                }

                if (propertyId == AutomationElementIdentifiers.IsEnabledProperty.Id)
                {
                    return Control.Enabled;
                }

                if (propertyId == AutomationElementIdentifiers.BoundingRectangleProperty.Id)
                {
                    Drawing.Rectangle bounds = Control.Parent == null ? Control.Bounds : Control.Parent.RectangleToScreen(Control.Bounds);
                    return new Rect(bounds.X, bounds.Y, bounds.Width, bounds.Height);
                }

                return null;
            });
        }

        /// <summary>Clicks the button once its UI thread is free, as a click that Windows posts.</summary>
        public void Invoke()
        {
            Control.BeginInvoke(new MethodInvoker(((Button)Control).PerformClick));
        }
    }
}
