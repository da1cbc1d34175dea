using System;
using System.Windows.Forms;

using TreeControl;

namespace TreeControlTester
{
    /// <summary>
    /// Shows a Tree and a MeasurementControl, which the Automation Tester Form reads and drives.
    /// </summary>
    public partial class TreeControlTesterForm : Form
    {
        #region Constructor for the Class TreeControlTesterForm

        // Constructor for the Class
        public TreeControlTesterForm()
        {
            InitializeComponent();
        }

        #endregion Constructor for the Class TreeControlTesterForm

        #region Event Handler(s)

        /// <summary>
        /// Fills both controls once; a second run would add the same ids again, so the button
        /// disables itself.
        /// </summary>
        private void myButtonRunTreeTest_Click(object sender, EventArgs e)
        {
            // A Tree item stacks under the items before it with their children.
            TreeItem fruits = myTree.AddItem("Fruits", "Fruits");
            fruits.AddItem("Apple", "Apple");
            fruits.AddItem("Pear", "Pear");
            myTree.AddItem("Vegetables", "Vegetables").AddItem("Carrot", "Carrot");
            myTree.AddItem("Grains", "Grains");

            // The first item is the header group; the others cover every Behavior.
            myMeasurementControl.AddMeasurementItem("Header", "Measurements", MeasurementType.MeasurementGroup, Behavior.Normal);
            myMeasurementControl.AddMeasurementItem("Length", "Length", MeasurementType.ChildMeasurement, Behavior.Normal);
            myMeasurementControl.AddMeasurementItem("Width", "Width", MeasurementType.ChildMeasurement, Behavior.Auto);
            myMeasurementControl.AddMeasurementItem("Height", "Height", MeasurementType.ChildMeasurement, Behavior.Series);
            myMeasurementControl.AddMeasurementItem("Depth", "Depth", MeasurementType.ChildMeasurement, Behavior.AutoSeries);
            myMeasurementControl.FinalizeCreation();

            myButtonRunTreeTest.Enabled = false;
        }

        #endregion Event Handler(s)
    }
}
