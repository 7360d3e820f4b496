using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace AkteImporter.UI.Controls
{
    /// <summary>
    /// The bottom panel of the main window: shows the preview table of the loaded source file,
    /// with the column captions the preview gives.
    /// </summary>
    public class DataPreviewControl : XtraUserControl
    {
        private DataPreviewController _controller;
        private DataGridView grdPreview;
        private bool _showPending;

        public DataPreviewControl()
        {
            InitializeComponent();
        }

        public void SetController(DataPreviewController controller)
        {
            _controller = controller;
            _controller.PropertyChanged += (sender, e) => ShowPreview();
            // DataPreview rebuilds the same table on every change of the mapping, starting with its
            // columns, and sets the captions without an event: the table is shown again once the
            // rebuild has ended.
            _controller.Preview.Columns.CollectionChanged += (sender, e) => ShowPreviewLater();
            ShowPreview();
        }

        private void ShowPreviewLater()
        {
            if (_showPending || !IsHandleCreated)
                return;
            _showPending = true;
            BeginInvoke(new MethodInvoker(ShowPreview));
        }

        private void ShowPreview()
        {
            _showPending = false;
            DataTable preview = _controller.Preview;
            grdPreview.DataSource = null;
            grdPreview.DataSource = preview;
            if (preview == null)
                return;
            foreach (DataGridViewColumn column in grdPreview.Columns)
            {
                column.HeaderText = preview.Columns[column.DataPropertyName].Caption;
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        #region Code for desiger support (no manual change)
        private void InitializeComponent()
        {
            this.grdPreview = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.grdPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // grdPreview
            // 
            this.grdPreview.AllowUserToAddRows = false;
            this.grdPreview.AllowUserToDeleteRows = false;
            this.grdPreview.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grdPreview.ColumnHeadersHeight = 36;
            this.grdPreview.Dock = DockStyle.Fill;
            this.grdPreview.Name = "grdPreview";
            this.grdPreview.ReadOnly = true;
            this.grdPreview.RowHeadersVisible = false;
            this.grdPreview.TabIndex = 0;
            // 
            // DataPreviewControl
            // 
            this.Controls.Add(this.grdPreview);
            this.Name = "DataPreviewControl";
            ((System.ComponentModel.ISupportInitialize)(this.grdPreview)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
