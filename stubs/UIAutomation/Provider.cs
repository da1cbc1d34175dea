// Stand-in for Windows UI Automation (UIAutomationProvider), which Mono lacks: the provider
// interfaces that this project's controls implement, and the call that hands a provider out.
namespace System.Windows.Automation.Provider
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>How a provider is hosted.</summary>
    [Flags]
    public enum ProviderOptions
    {
        ServerSideProvider = 2
    }

    /// <summary>The directions in which a fragment navigates.</summary>
    public enum NavigateDirection
    {
        Parent = 0,
        NextSibling = 1,
        PreviousSibling = 2,
        FirstChild = 3,
        LastChild = 4
    }

    /// <summary>An element that answers properties and patterns.</summary>
    public interface IRawElementProviderSimple
    {
        ProviderOptions ProviderOptions { get; }

        IRawElementProviderSimple HostRawElementProvider { get; }

        object GetPatternProvider(int patternId);

        object GetPropertyValue(int propertyId);
    }

    /// <summary>An element inside a control, which navigates to its neighbours.</summary>
    public interface IRawElementProviderFragment : IRawElementProviderSimple
    {
        Rect BoundingRectangle { get; }

        IRawElementProviderFragmentRoot FragmentRoot { get; }

        IRawElementProviderFragment Navigate(NavigateDirection direction);

        int[] GetRuntimeId();
    }

    /// <summary>The fragment that stands for the control itself.</summary>
    public interface IRawElementProviderFragmentRoot : IRawElementProviderFragment
    {
    }

    /// <summary>The Invoke pattern.</summary>
    public interface IInvokeProvider
    {
        void Invoke();
    }

    /// <summary>The Value pattern.</summary>
    public interface IValueProvider
    {
        string Value { get; }

        void SetValue(string value);
    }

    /// <summary>The ExpandCollapse pattern.</summary>
    public interface IExpandCollapseProvider
    {
        ExpandCollapseState ExpandCollapseState { get; }

        void Expand();

        void Collapse();
    }

    /// <summary>Joins a control's provider to the serving side of the stand-in.</summary>
    public static class AutomationInteropProvider
    {
        /// <summary>Marks a runtime id that is appended to its host's.</summary>
        public const int AppendRuntimeId = 3;

        /// <summary>The providers handed out by WM_GETOBJECT, by the result that stands for them.</summary>
        private static readonly Dictionary<IntPtr, IRawElementProviderSimple> ourReturned =
            new Dictionary<IntPtr, IRawElementProviderSimple>();

        /// <summary>Gives the provider that stands for the window's own control.</summary>
        public static IRawElementProviderSimple HostProviderFromHandle(IntPtr hwnd)
        {
            Control control = Control.FromHandle(hwnd);
            return control == null ? null : new ControlProxy(control);
        }

        /// <summary>Answers WM_GETOBJECT with the provider; the result stands for it.</summary>
        public static IntPtr ReturnRawElementProvider(IntPtr hwnd, IntPtr wParam, IntPtr lParam, IRawElementProviderSimple el)
        {
            lock (ourReturned)
            {
                ourReturned[hwnd] = el;
            }

            return hwnd;
        }

        /// <summary>Takes back the provider that a WM_GETOBJECT result stands for, if any.</summary>
        internal static IRawElementProviderSimple TakeReturned(IntPtr result)
        {
            lock (ourReturned)
            {
                IRawElementProviderSimple provider;
                if (ourReturned.TryGetValue(result, out provider))
                {
                    ourReturned.Remove(result);
                }

                return provider;
            }
        }
    }
}
