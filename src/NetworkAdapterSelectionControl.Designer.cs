namespace torneTec.PlatformObjects
{
  partial class NetworkAdapterSelectionControl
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

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.m_SelectionDataGridView = new torneTec.PlatformObjects.Controls.CheckSelectionDataGridView();
      ((System.ComponentModel.ISupportInitialize)(this.m_SelectionDataGridView)).BeginInit();
      this.SuspendLayout();
      // 
      // m_SelectionDataGridView
      // 
      this.m_SelectionDataGridView.AllowUserToResizeRows = false;
      this.m_SelectionDataGridView.BackgroundColor = System.Drawing.SystemColors.Control;
      this.m_SelectionDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.m_SelectionDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_SelectionDataGridView.Location = new System.Drawing.Point(0, 0);
      this.m_SelectionDataGridView.Name = "m_SelectionDataGridView";
      this.m_SelectionDataGridView.Size = new System.Drawing.Size(150, 150);
      this.m_SelectionDataGridView.StandardTab = true;
      this.m_SelectionDataGridView.TabIndex = 0;
      // 
      // NetworkAdapterSelectionControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.m_SelectionDataGridView);
      this.Name = "NetworkAdapterSelectionControl";
      ((System.ComponentModel.ISupportInitialize)(this.m_SelectionDataGridView)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

    private torneTec.PlatformObjects.Controls.CheckSelectionDataGridView m_SelectionDataGridView;
  }
}
