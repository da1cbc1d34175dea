// Stand-in for Windows UI Automation (UIAutomationTypes), which Mono lacks: the identifiers and
// control types that this project's code names, with Windows' own numbers.
namespace System.Windows.Automation
{
    /// <summary>Identifies a property, a pattern or a control type by its number.</summary>
    public class AutomationIdentifier
    {
        internal AutomationIdentifier(int id)
        {
            Id = id;
        }

        /// <summary>Gets the numeric identifier, which providers answer with.</summary>
        public int Id { get; private set; }
    }

    /// <summary>Identifies a property of an automation element.</summary>
    public class AutomationProperty : AutomationIdentifier
    {
        internal AutomationProperty(int id)
            : base(id)
        {
        }
    }

    /// <summary>Identifies a control pattern.</summary>
    public class AutomationPattern : AutomationIdentifier
    {
        internal AutomationPattern(int id)
            : base(id)
        {
        }
    }

    /// <summary>Identifies the type of a control.</summary>
    public class ControlType : AutomationIdentifier
    {
        public static readonly ControlType Button = new ControlType(50000);
        public static readonly ControlType ToolBar = new ControlType(50021);
        public static readonly ControlType Custom = new ControlType(50025);
        public static readonly ControlType DataGrid = new ControlType(50028);
        public static readonly ControlType Window = new ControlType(50032);
        public static readonly ControlType Pane = new ControlType(50033);

        private ControlType(int id)
            : base(id)
        {
        }
    }

    /// <summary>The properties that this project reads or searches.</summary>
    public static class AutomationElementIdentifiers
    {
        public static readonly AutomationProperty BoundingRectangleProperty = new AutomationProperty(30001);
        public static readonly AutomationProperty ControlTypeProperty = new AutomationProperty(30003);
        public static readonly AutomationProperty NameProperty = new AutomationProperty(30005);
        public static readonly AutomationProperty IsEnabledProperty = new AutomationProperty(30010);
        public static readonly AutomationProperty AutomationIdProperty = new AutomationProperty(30011);
        public static readonly AutomationProperty ClassNameProperty = new AutomationProperty(30012);
    }

    /// <summary>Identifies the Invoke pattern.</summary>
    public static class InvokePatternIdentifiers
    {
        public static readonly AutomationPattern Pattern = new AutomationPattern(10000);
    }

    /// <summary>Identifies the Value pattern.</summary>
    public static class ValuePatternIdentifiers
    {
        public static readonly AutomationPattern Pattern = new AutomationPattern(10002);
    }

    /// <summary>Identifies the ExpandCollapse pattern.</summary>
    public static class ExpandCollapsePatternIdentifiers
    {
        public static readonly AutomationPattern Pattern = new AutomationPattern(10005);
    }

    /// <summary>The state of an element that expands and collapses.</summary>
    public enum ExpandCollapseState
    {
        Collapsed = 0,
        Expanded = 1
    }

    /// <summary>How far a search reaches below an element.</summary>
    [Flags]
    public enum TreeScope
    {
        Children = 2,
        Descendants = 4
    }
}
