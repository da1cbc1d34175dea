namespace AutomationFrameworkDemo
{
    partial class AutomationTesterForm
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
            this.myButtonFindDemoApp = new System.Windows.Forms.Button();
            this.myGroupBoxSelectExpandState = new System.Windows.Forms.GroupBox();
            this.myRadioButtonCollapse = new System.Windows.Forms.RadioButton();
            this.myRadioButtonExpand = new System.Windows.Forms.RadioButton();
            this.myButtonGetExpandState = new System.Windows.Forms.Button();
            this.myButtonGetChildBoundingRect = new System.Windows.Forms.Button();
            this.myButtonGetBoundingRect = new System.Windows.Forms.Button();
            this.myButtonGetCurrentValue = new System.Windows.Forms.Button();
            this.myButtonKillApplication = new System.Windows.Forms.Button();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.myGroupBoxSelectControl = new System.Windows.Forms.GroupBox();
            this.myRadioButtonMeasControl = new System.Windows.Forms.RadioButton();
            this.myRadioButtonTreeControl = new System.Windows.Forms.RadioButton();
            this.myGroupBoxSelectExpandState.SuspendLayout();
            this.myGroupBoxSelectControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // myButtonFindDemoApp
            // 
            this.myButtonFindDemoApp.Location = new System.Drawing.Point(12, 12);
            this.myButtonFindDemoApp.Name = "myButtonFindDemoApp";
            this.myButtonFindDemoApp.Size = new System.Drawing.Size(203, 23);
            this.myButtonFindDemoApp.TabIndex = 1;
            this.myButtonFindDemoApp.Text = "Find Demo App";
            this.myButtonFindDemoApp.UseVisualStyleBackColor = true;
            this.myButtonFindDemoApp.Click += new System.EventHandler(this.myButtonFindDemoApp_Click);
            // 
            // myGroupBoxSelectExpandState
            // 
            this.myGroupBoxSelectExpandState.Controls.Add(this.myRadioButtonCollapse);
            this.myGroupBoxSelectExpandState.Controls.Add(this.myRadioButtonExpand);
            this.myGroupBoxSelectExpandState.Enabled = false;
            this.myGroupBoxSelectExpandState.Location = new System.Drawing.Point(13, 222);
            this.myGroupBoxSelectExpandState.Name = "myGroupBoxSelectExpandState";
            this.myGroupBoxSelectExpandState.Size = new System.Drawing.Size(203, 68);
            this.myGroupBoxSelectExpandState.TabIndex = 16;
            this.myGroupBoxSelectExpandState.TabStop = false;
            this.myGroupBoxSelectExpandState.Text = "Select Expand State";
            // 
            // myRadioButtonCollapse
            // 
            this.myRadioButtonCollapse.AutoSize = true;
            this.myRadioButtonCollapse.Location = new System.Drawing.Point(50, 19);
            this.myRadioButtonCollapse.Name = "myRadioButtonCollapse";
            this.myRadioButtonCollapse.Size = new System.Drawing.Size(65, 17);
            this.myRadioButtonCollapse.TabIndex = 1;
            this.myRadioButtonCollapse.Text = "Collapse";
            this.myRadioButtonCollapse.UseVisualStyleBackColor = true;
            this.myRadioButtonCollapse.CheckedChanged += new System.EventHandler(this.myRadioButtonCollapse_CheckedChanged);
            // 
            // myRadioButtonExpand
            // 
            this.myRadioButtonExpand.AutoSize = true;
            this.myRadioButtonExpand.Checked = true;
            this.myRadioButtonExpand.Location = new System.Drawing.Point(50, 42);
            this.myRadioButtonExpand.Name = "myRadioButtonExpand";
            this.myRadioButtonExpand.Size = new System.Drawing.Size(61, 17);
            this.myRadioButtonExpand.TabIndex = 0;
            this.myRadioButtonExpand.TabStop = true;
            this.myRadioButtonExpand.Text = "Expand";
            this.myRadioButtonExpand.UseVisualStyleBackColor = true;
            // 
            // myButtonGetExpandState
            // 
            this.myButtonGetExpandState.Enabled = false;
            this.myButtonGetExpandState.Location = new System.Drawing.Point(13, 189);
            this.myButtonGetExpandState.Name = "myButtonGetExpandState";
            this.myButtonGetExpandState.Size = new System.Drawing.Size(203, 23);
            this.myButtonGetExpandState.TabIndex = 15;
            this.myButtonGetExpandState.Text = "Get Expand State";
            this.myButtonGetExpandState.UseVisualStyleBackColor = true;
            this.myButtonGetExpandState.Click += new System.EventHandler(this.myButtonGetExpandState_Click);
            // 
            // myButtonGetChildBoundingRect
            // 
            this.myButtonGetChildBoundingRect.Enabled = false;
            this.myButtonGetChildBoundingRect.Location = new System.Drawing.Point(12, 300);
            this.myButtonGetChildBoundingRect.Name = "myButtonGetChildBoundingRect";
            this.myButtonGetChildBoundingRect.Size = new System.Drawing.Size(204, 23);
            this.myButtonGetChildBoundingRect.TabIndex = 13;
            this.myButtonGetChildBoundingRect.Text = "Get Child Bounding Rectangle";
            this.myButtonGetChildBoundingRect.UseVisualStyleBackColor = true;
            this.myButtonGetChildBoundingRect.Click += new System.EventHandler(this.myButtonGetChildBoundingRect_Click);
            // 
            // myButtonGetBoundingRect
            // 
            this.myButtonGetBoundingRect.Enabled = false;
            this.myButtonGetBoundingRect.Location = new System.Drawing.Point(12, 123);
            this.myButtonGetBoundingRect.Name = "myButtonGetBoundingRect";
            this.myButtonGetBoundingRect.Size = new System.Drawing.Size(204, 23);
            this.myButtonGetBoundingRect.TabIndex = 11;
            this.myButtonGetBoundingRect.Text = "Get Control Bounding Rectangle";
            this.myButtonGetBoundingRect.UseVisualStyleBackColor = true;
            this.myButtonGetBoundingRect.Click += new System.EventHandler(this.myButtonGetBoundingRect_Click);
            // 
            // myButtonGetCurrentValue
            // 
            this.myButtonGetCurrentValue.Enabled = false;
            this.myButtonGetCurrentValue.Location = new System.Drawing.Point(12, 156);
            this.myButtonGetCurrentValue.Name = "myButtonGetCurrentValue";
            this.myButtonGetCurrentValue.Size = new System.Drawing.Size(204, 23);
            this.myButtonGetCurrentValue.TabIndex = 12;
            this.myButtonGetCurrentValue.Text = "Get Current Text";
            this.myButtonGetCurrentValue.UseVisualStyleBackColor = true;
            this.myButtonGetCurrentValue.Click += new System.EventHandler(this.myButtonGetCurrentValue_Click);
            // 
            // myButtonKillApplication
            // 
            this.myButtonKillApplication.Enabled = false;
            this.myButtonKillApplication.Location = new System.Drawing.Point(13, 333);
            this.myButtonKillApplication.Name = "myButtonKillApplication";
            this.myButtonKillApplication.Size = new System.Drawing.Size(204, 23);
            this.myButtonKillApplication.TabIndex = 14;
            this.myButtonKillApplication.Text = "Kill Application";
            this.myButtonKillApplication.UseVisualStyleBackColor = true;
            this.myButtonKillApplication.Click += new System.EventHandler(this.myButtonKillApplication_Click);
            // 
            // richTextBox1
            // 
            this.richTextBox1.Location = new System.Drawing.Point(222, 12);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(286, 349);
            this.richTextBox1.TabIndex = 17;
            this.richTextBox1.Text = "";
            // 
            // myGroupBoxSelectControl
            // 
            this.myGroupBoxSelectControl.Controls.Add(this.myRadioButtonMeasControl);
            this.myGroupBoxSelectControl.Controls.Add(this.myRadioButtonTreeControl);
            this.myGroupBoxSelectControl.Enabled = false;
            this.myGroupBoxSelectControl.Location = new System.Drawing.Point(12, 45);
            this.myGroupBoxSelectControl.Name = "myGroupBoxSelectControl";
            this.myGroupBoxSelectControl.Size = new System.Drawing.Size(203, 68);
            this.myGroupBoxSelectControl.TabIndex = 18;
            this.myGroupBoxSelectControl.TabStop = false;
            this.myGroupBoxSelectControl.Text = "Select Control";
            // 
            // myRadioButtonMeasControl
            // 
            this.myRadioButtonMeasControl.AutoSize = true;
            this.myRadioButtonMeasControl.Checked = true;
            this.myRadioButtonMeasControl.Location = new System.Drawing.Point(50, 19);
            this.myRadioButtonMeasControl.Name = "myRadioButtonMeasControl";
            this.myRadioButtonMeasControl.Size = new System.Drawing.Size(125, 17);
            this.myRadioButtonMeasControl.TabIndex = 1;
            this.myRadioButtonMeasControl.TabStop = true;
            this.myRadioButtonMeasControl.Text = "Measurement Control";
            this.myRadioButtonMeasControl.UseVisualStyleBackColor = true;
            // 
            // myRadioButtonTreeControl
            // 
            this.myRadioButtonTreeControl.AutoSize = true;
            this.myRadioButtonTreeControl.Location = new System.Drawing.Point(50, 42);
            this.myRadioButtonTreeControl.Name = "myRadioButtonTreeControl";
            this.myRadioButtonTreeControl.Size = new System.Drawing.Size(83, 17);
            this.myRadioButtonTreeControl.TabIndex = 0;
            this.myRadioButtonTreeControl.Text = "Tree Control";
            this.myRadioButtonTreeControl.UseVisualStyleBackColor = true;
            this.myRadioButtonTreeControl.CheckedChanged += new System.EventHandler(this.myRadioButtonControl_CheckedChanged);
            // 
            // AutomationTesterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 367);
            this.Controls.Add(this.myGroupBoxSelectControl);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.myGroupBoxSelectExpandState);
            this.Controls.Add(this.myButtonGetExpandState);
            this.Controls.Add(this.myButtonGetChildBoundingRect);
            this.Controls.Add(this.myButtonGetBoundingRect);
            this.Controls.Add(this.myButtonGetCurrentValue);
            this.Controls.Add(this.myButtonKillApplication);
            this.Controls.Add(this.myButtonFindDemoApp);
            this.Name = "AutomationTesterForm";
            this.Text = "Automation Tester Form";
            this.myGroupBoxSelectExpandState.ResumeLayout(false);
            this.myGroupBoxSelectExpandState.PerformLayout();
            this.myGroupBoxSelectControl.ResumeLayout(false);
            this.myGroupBoxSelectControl.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button myButtonFindDemoApp;
        private System.Windows.Forms.GroupBox myGroupBoxSelectExpandState;
        private System.Windows.Forms.RadioButton myRadioButtonCollapse;
        private System.Windows.Forms.RadioButton myRadioButtonExpand;
        private System.Windows.Forms.Button myButtonGetExpandState;
        private System.Windows.Forms.Button myButtonGetChildBoundingRect;
        private System.Windows.Forms.Button myButtonGetBoundingRect;
        private System.Windows.Forms.Button myButtonGetCurrentValue;
        private System.Windows.Forms.Button myButtonKillApplication;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.GroupBox myGroupBoxSelectControl;
        private System.Windows.Forms.RadioButton myRadioButtonMeasControl;
        private System.Windows.Forms.RadioButton myRadioButtonTreeControl;
        private System.Diagnostics.Process myApplicationProcess;        
        private System.Windows.Automation.AutomationElement myAutomationElement;
        private System.Windows.Automation.AutomationElement myMeasurementControl;
        private System.Windows.Automation.AutomationElement myTreeControl;
    }
}
