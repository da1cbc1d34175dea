namespace AutomationFramework
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Reflection;
    using System.Web.Script.Serialization;
    using System.Windows.Automation;
    using System.Windows.Automation.Provider;
    using System.Windows.Forms;

    /// <summary>
    /// Serves a control and its items to UI Automation with what its JSON API mapping names: the
    /// entry "Tree" for the control, "TreeItem" for each item and "Default" for what an element's
    /// own entry leaves out. A mapped value is the name of a public member of the element's object.
    /// </summary>
    public class ControlProvider : IRawElementProviderSimple, IRawElementProviderFragmentRoot, IValueProvider, IExpandCollapseProvider
    {
        /// <summary>The mapping's key for each identifier that is read from a member.</summary>
        private static readonly Dictionary<int, string> ourMemberKeys = new Dictionary<int, string>
        {
            { AutomationElementIdentifiers.NameProperty.Id, "UIA_NamePropertyId" },
            { AutomationElementIdentifiers.AutomationIdProperty.Id, "UIA_AutomationIdPropertyId" },
            { AutomationElementIdentifiers.IsEnabledProperty.Id, "UIA_EnabledPropertyId" }
        };

        /// <summary>The control served.</summary>
        private readonly Control myControl;

        /// <summary>The entries of the mapping, by their names.</summary>
        private readonly Dictionary<string, IDictionary<string, object>> myEntries = new Dictionary<string, IDictionary<string, object>>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ControlProvider"/> class.
        /// </summary>
        /// <param name="control">The control served.</param>
        /// <param name="apiMapping">The JSON API mapping.</param>
        public ControlProvider(Control control, string apiMapping)
        {
            myControl = control;
            IDictionary<string, object> mapping = (IDictionary<string, object>)new JavaScriptSerializer().DeserializeObject(apiMapping);
            foreach (IDictionary<string, object> entries in (object[])mapping["ApiMapping"])
            {
                foreach (KeyValuePair<string, object> entry in entries)
                {
                    myEntries[entry.Key] = (IDictionary<string, object>)entry.Value;
                }
            }
        }

        #region IRawElementProviderFragmentRoot, for the control

        /// <summary>Gets the kind of provider: one in the control's own process.</summary>
        public ProviderOptions ProviderOptions
        {
            get { return ProviderOptions.ServerSideProvider; }
        }

        /// <summary>Gets the provider of the control's window, which answers what this one leaves out.</summary>
        public IRawElementProviderSimple HostRawElementProvider
        {
            get { return OnUiThread(() => AutomationInteropProvider.HostProviderFromHandle(myControl.Handle)); }
        }

        /// <summary>Gets the control's client area in screen coordinates.</summary>
        public System.Windows.Rect BoundingRectangle
        {
            get { return OnUiThread(() => ToScreen(myControl.ClientRectangle)); }
        }

        /// <summary>Gets the root of the fragments: the control itself.</summary>
        public IRawElementProviderFragmentRoot FragmentRoot
        {
            get { return this; }
        }

        /// <summary>Gets the ExpandCollapse pattern where the control has IsExpanded, and the mapped Value pattern.</summary>
        public object GetPatternProvider(int patternId)
        {
            bool canExpand = myControl.GetType().GetProperty("IsExpanded", typeof(bool)) != null;
            return patternId == ExpandCollapsePatternIdentifiers.Pattern.Id && canExpand ? this : ValuePatternOf(this, myControl, patternId);
        }

        /// <summary>Gets the mapped value of a property of the control.</summary>
        public object GetPropertyValue(int propertyId)
        {
            return PropertyOf(myControl, propertyId);
        }

        /// <summary>Gets the control's first or last item; the window around it is not the control's to walk.</summary>
        public IRawElementProviderFragment Navigate(NavigateDirection direction)
        {
            return Navigate(null, this, -1, direction);
        }

        /// <summary>Gets the runtime id, which is appended to the window's.</summary>
        public int[] GetRuntimeId()
        {
            return new int[] { AutomationInteropProvider.AppendRuntimeId };
        }

        /// <summary>Gets no embedded fragment roots: the control holds none.</summary>
        public IRawElementProviderSimple[] GetEmbeddedFragmentRoots()
        {
            return null;
        }

        /// <summary>Does nothing: the items take no focus.</summary>
        public void SetFocus()
        {
        }

        /// <summary>Gets no element from a point: nothing here asks for it.</summary>
        public IRawElementProviderFragment ElementProviderFromPoint(double x, double y)
        {
            return null;
        }

        /// <summary>Gets no focused item: the items take no focus.</summary>
        public IRawElementProviderFragment GetFocus()
        {
            return null;
        }

        #endregion

        #region Value and ExpandCollapse patterns, for the control

        /// <summary>Gets the value at the control's client origin.</summary>
        public string Value
        {
            get { return ValueOf(myControl); }
        }

        /// <summary>Gets whether the value is read-only: it is not.</summary>
        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>Gets the state from the control's IsExpanded.</summary>
        public ExpandCollapseState ExpandCollapseState
        {
            get { return OnUiThread(() => (bool)Read(myControl, "IsExpanded") ? ExpandCollapseState.Expanded : ExpandCollapseState.Collapsed); }
        }

        /// <summary>Sets the value at the control's client origin.</summary>
        public void SetValue(string value)
        {
            SetValueOf(myControl, value);
        }

        /// <summary>Expands the control.</summary>
        public void Expand()
        {
            SetExpanded(true);
        }

        /// <summary>Collapses the control.</summary>
        public void Collapse()
        {
            SetExpanded(false);
        }

        #endregion

        /// <summary>Reads a public member; an object that lacks it gives no value.</summary>
        private static object Read(object element, string member)
        {
            PropertyInfo property = member == null ? null : element.GetType().GetProperty(member);
            return property == null ? null : property.GetValue(element, null);
        }

        /// <summary>Runs the work on the control's UI thread, since UI Automation calls from others.</summary>
        private T OnUiThread<T>(Func<T> work)
        {
            return myControl.InvokeRequired ? (T)myControl.Invoke(work) : work();
        }

        /// <summary>Gets what the element's own entry maps the key to, else what Default maps it to.</summary>
        private string Mapped(object element, string key)
        {
            IDictionary<string, object> entry;
            object value;
            if ((myEntries.TryGetValue(element == myControl ? "Tree" : "TreeItem", out entry) && entry.TryGetValue(key, out value)) ||
                (myEntries.TryGetValue("Default", out entry) && entry.TryGetValue(key, out value)))
            {
                return (string)value;
            }

            return null;
        }

        private object PropertyOf(object element, int propertyId)
        {
            return OnUiThread<object>(delegate
            {
                if (propertyId == AutomationElementIdentifiers.ControlTypeProperty.Id)
                {
                    if (element != myControl)
                    {
                        return ControlType.Custom.Id;
                    }

                    // "ControlType.X" names the control's type.
                    string name = Mapped(element, "UIA_ControlTypePropertyId");
                    FieldInfo type = name == null ? null : typeof(ControlType).GetField(name.Substring(name.IndexOf('.') + 1));
                    return type == null ? null : (object)((ControlType)type.GetValue(null)).Id;
                }

                if (propertyId == AutomationElementIdentifiers.ClassNameProperty.Id)
                {
                    return element.GetType().Name;
                }

                string key;
                return ourMemberKeys.TryGetValue(propertyId, out key) ? Read(element, Mapped(element, key)) : null;
            });
        }

        /// <summary>Gets the Value pattern where the element's mapping gives it through ValueFromPoint.</summary>
        private object ValuePatternOf(IValueProvider provider, object element, int patternId)
        {
            bool mapped = Mapped(element, "UIA_ValuePatternId") == "ValueFromPointProperty";
            return patternId == ValuePatternIdentifiers.Pattern.Id && mapped ? provider : null;
        }

        /// <summary>Gets the object that the control's ValueFromPoint finds at the element's location.</summary>
        private object FoundAt(object element)
        {
            Point location = element == myControl ? Point.Empty : ((Rectangle)Read(element, "BoundingRectangle")).Location;
            return myControl.GetType().GetMethod("ValueFromPoint").Invoke(myControl, new object[] { location });
        }

        /// <summary>Gets the name-mapped member of the object found at the element's location.</summary>
        private string ValueOf(object element)
        {
            return OnUiThread(delegate
            {
                object found = FoundAt(element);
                return found == null ? null : Read(found, Mapped(found, "UIA_NamePropertyId")) as string;
            });
        }

        /// <summary>Writes the name-mapped member of the object found at the element's location.</summary>
        private void SetValueOf(object element, string value)
        {
            OnUiThread<object>(delegate
            {
                object found = FoundAt(element);
                if (found != null)
                {
                    found.GetType().GetProperty(Mapped(found, "UIA_NamePropertyId")).SetValue(found, value, null);
                }

                return null;
            });
        }

        private void SetExpanded(bool expanded)
        {
            OnUiThread<object>(delegate
            {
                myControl.GetType().GetProperty("IsExpanded").SetValue(myControl, expanded, null);
                return null;
            });
        }

        private System.Windows.Rect ToScreen(Rectangle clientBounds)
        {
            Rectangle bounds = myControl.RectangleToScreen(clientBounds);
            return new System.Windows.Rect(bounds.X, bounds.Y, bounds.Width, bounds.Height);
        }

        /// <summary>Gets the object that a fragment of this control stands for.</summary>
        private object ElementOf(IRawElementProviderFragment fragment)
        {
            ItemProvider item = fragment as ItemProvider;
            return item == null ? myControl : item.Item;
        }

        /// <summary>
        /// Navigates from a fragment, which stands at the index in its parent's public Items; the
        /// control has no parent here. Null Items mean none.
        /// </summary>
        private IRawElementProviderFragment Navigate(IRawElementProviderFragment parent, IRawElementProviderFragment self, int index, NavigateDirection direction)
        {
            return OnUiThread(delegate
            {
                switch (direction)
                {
                    case NavigateDirection.Parent:
                        return parent;
                    case NavigateDirection.NextSibling:
                        return ItemAt(parent, index + 1);
                    case NavigateDirection.PreviousSibling:
                        return ItemAt(parent, index - 1);
                    case NavigateDirection.FirstChild:
                        return ItemAt(self, 0);
                    default:
                        Array items = Read(ElementOf(self), "Items") as Array;
                        return ItemAt(self, items == null ? -1 : items.Length - 1);
                }
            });
        }

        private IRawElementProviderFragment ItemAt(IRawElementProviderFragment parent, int index)
        {
            Array items = parent == null ? null : Read(ElementOf(parent), "Items") as Array;
            bool inRange = items != null && index >= 0 && index < items.Length;
            return inRange ? new ItemProvider(this, parent, items.GetValue(index), index) : null;
        }

        /// <summary>The fragment provider of one item of the control.</summary>
        private sealed class ItemProvider : IRawElementProviderFragment, IValueProvider
        {
            private readonly ControlProvider myRoot;
            private readonly IRawElementProviderFragment myParent;
            private readonly object myItem;
            private readonly int myIndex;

            internal ItemProvider(ControlProvider root, IRawElementProviderFragment parent, object item, int index)
            {
                myRoot = root;
                myParent = parent;
                myItem = item;
                myIndex = index;
            }

            /// <summary>Gets the item served.</summary>
            internal object Item
            {
                get { return myItem; }
            }

            public ProviderOptions ProviderOptions
            {
                get { return ProviderOptions.ServerSideProvider; }
            }

            public IRawElementProviderSimple HostRawElementProvider
            {
                get { return null; }
            }

            public System.Windows.Rect BoundingRectangle
            {
                get { return myRoot.OnUiThread(() => myRoot.ToScreen((Rectangle)Read(myItem, "BoundingRectangle"))); }
            }

            public IRawElementProviderFragmentRoot FragmentRoot
            {
                get { return myRoot; }
            }

            public string Value
            {
                get { return myRoot.ValueOf(myItem); }
            }

            public bool IsReadOnly
            {
                get { return false; }
            }

            public object GetPatternProvider(int patternId)
            {
                return myRoot.ValuePatternOf(this, myItem, patternId);
            }

            public object GetPropertyValue(int propertyId)
            {
                return myRoot.PropertyOf(myItem, propertyId);
            }

            public IRawElementProviderFragment Navigate(NavigateDirection direction)
            {
                return myRoot.Navigate(myParent, this, myIndex, direction);
            }

            /// <summary>Gets the parent's runtime id followed by this item's index.</summary>
            public int[] GetRuntimeId()
            {
                List<int> runtimeId = new List<int>(myParent.GetRuntimeId());
                runtimeId.Add(myIndex);
                return runtimeId.ToArray();
            }

            public void SetValue(string value)
            {
                myRoot.SetValueOf(myItem, value);
            }

            public IRawElementProviderSimple[] GetEmbeddedFragmentRoots()
            {
                return null;
            }

            public void SetFocus()
            {
            }
        }
    }
}
