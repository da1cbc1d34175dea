namespace TreeControlTester
{
    partial class TreeControlTesterForm
    {
        #region Components

        protected override void Dispose(bool disposing)
        {
            // Dispose the objects
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Components

        #region Windows Form Designer generated code

        // Initialize the controls
        private void InitializeComponent()
        {
            this.myButtonRunTreeTest = new System.Windows.Forms.Button();
            this.myTree = new TreeControl.Tree();
            this.myMeasurementControl = new TreeControl.MeasurementControl("myMeasurementControl");
            this.SuspendLayout();
            // 
            // myButtonRunTreeTest
            // 
            this.myButtonRunTreeTest.Location = new System.Drawing.Point(12, 12);
            this.myButtonRunTreeTest.Name = "myButtonRunTreeTest";
            this.myButtonRunTreeTest.Size = new System.Drawing.Size(203, 23);
            this.myButtonRunTreeTest.TabIndex = 0;
            this.myButtonRunTreeTest.Text = "Run Tree Test";
            this.myButtonRunTreeTest.UseVisualStyleBackColor = true;
            this.myButtonRunTreeTest.Click += new System.EventHandler(this.myButtonRunTreeTest_Click);
            // 
            // myTree
            // 
            this.myTree.Location = new System.Drawing.Point(12, 45);
            this.myTree.Name = "myTree";
            this.myTree.Size = new System.Drawing.Size(200, 300);
            this.myTree.TabIndex = 1;
            // 
            // myMeasurementControl
            // 
            this.myMeasurementControl.Location = new System.Drawing.Point(222, 45);
            this.myMeasurementControl.Size = new System.Drawing.Size(260, 0);
            this.myMeasurementControl.TabIndex = 2;
            // 
            // TreeControlTesterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 357);
            this.Controls.Add(this.myButtonRunTreeTest);
            this.Controls.Add(this.myTree);
            this.Controls.Add(this.myMeasurementControl);
            this.Name = "TreeControlTesterForm";
            this.Text = "TreeControl Tester Form";
            this.ResumeLayout(false);

        }

        #endregion Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button myButtonRunTreeTest;
        private TreeControl.Tree myTree;
        private TreeControl.MeasurementControl myMeasurementControl;
    }
}
