namespace torneTec.PlatformObjects
{
  partial class NetworkAdapterSelectionDialog
  {
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.m_OKButton = new System.Windows.Forms.Button();
      this.m_CancelButton = new System.Windows.Forms.Button();
      this.m_SelectionControl = new torneTec.PlatformObjects.NetworkAdapterSelectionControl();
      this.SuspendLayout();
      // 
      // m_OKButton
      // 
      this.m_OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.m_OKButton.Location = new System.Drawing.Point(424, 339);
      this.m_OKButton.Name = "m_OKButton";
      this.m_OKButton.Size = new System.Drawing.Size(75, 23);
      this.m_OKButton.TabIndex = 0;
      this.m_OKButton.Text = "OK";
      this.m_OKButton.UseVisualStyleBackColor = true;
      this.m_OKButton.Click += new System.EventHandler(this.OKButton_Click);
      // 
      // m_CancelButton
      // 
      this.m_CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.m_CancelButton.Location = new System.Drawing.Point(505, 339);
      this.m_CancelButton.Name = "m_CancelButton";
      this.m_CancelButton.Size = new System.Drawing.Size(75, 23);
      this.m_CancelButton.TabIndex = 1;
      this.m_CancelButton.Text = "Cancel";
      this.m_CancelButton.UseVisualStyleBackColor = true;
      this.m_CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
      // 
      // m_SelectionControl
      // 
      this.m_SelectionControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.m_SelectionControl.Location = new System.Drawing.Point(12, 12);
      this.m_SelectionControl.Name = "m_SelectionControl";
      this.m_SelectionControl.Size = new System.Drawing.Size(568, 321);
      this.m_SelectionControl.TabIndex = 2;
      // 
      // NetworkAdapterSelectionDialog
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(592, 374);
      this.Controls.Add(this.m_SelectionControl);
      this.Controls.Add(this.m_CancelButton);
      this.Controls.Add(this.m_OKButton);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "NetworkAdapterSelectionDialog";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "NetworkAdapterSelectionDialog";
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.Button m_OKButton;
    private System.Windows.Forms.Button m_CancelButton;
    private NetworkAdapterSelectionControl m_SelectionControl;
  }
}
