/*
 * Shows the controller's export headers in a grid and rebinds the grid whenever any controller
 * property changes. The definition column's button is yellow and enabled only for headers that
 * have definitions. A click on that column opens the controller's definition window, but only for
 * those headers.
 */
using AkteImporter.IO.Export;
using AkteImporter.UI.Base;
using AkteImporter.UI.Pages.CustomizeColumnHeaderUI;

using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;

namespace AkteImporter.Views;

public partial class CustomizeColumnHeaderView: View
{
	#region Constructors

	public CustomizeColumnHeaderView(CustomizeColumnHeaderController controller): base(controller)
	{
		InitializeComponent();

		// Subscribed before the first binding so no change is missed.
		_Controller.PropertyChanged += ControllerOnPropertyChanged;
		grdSelectedColumns.DataSource = _Controller.ExportRecordHeaders;
	}

	#endregion

	#region Properties

	private CustomizeColumnHeaderController _Controller => Controller as CustomizeColumnHeaderController;

	#endregion

	#region Methods

	private void ControllerOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
	{
		// Setting null first forces the grid to rebind even when the same list instance comes
		// back.
		grdSelectedColumns.DataSource = null;
		grdSelectedColumns.DataSource = _Controller.ExportRecordHeaders;
	}

	#endregion

	private void gridView1_RowCellClick(object sender, RowCellClickEventArgs e)
	{
		// Compares the grid column's Name, not its caption.
		if(e.Column.Name != "grdCDefinition")
			return;

		int rowIndex = e.RowHandle;
		// A row that is not a header casts to null and is ignored.
		IExportRecordHeader header = gridView1.GetRow(rowIndex) as IExportRecordHeader;
		if(header == null || !header.HasDefinitions())
			return;

		_Controller.ShowDefinitionWindow(header);
	}

	private void gridView1_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
	{
		IExportRecordHeader header = gridView1.GetRow(e.RowHandle) as IExportRecordHeader;
		DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo baseInfo = ((DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo)e.Cell).ViewInfo;
		// Only the button-edit cells of the definition column are drawn here.
		if(!(baseInfo is ButtonEditViewInfo))
			return;

		ButtonEditViewInfo info = (ButtonEditViewInfo)baseInfo;
		if(header != null && header.HasDefinitions())
		{
			// show buttons
			info.RightButtons[0].State = DevExpress.Utils.Drawing.ObjectState.Normal;
			info.RightButtons[0].Appearance.BackColor = System.Drawing.Color.Yellow;
		}
		else
		{
			info.RightButtons[0].State = DevExpress.Utils.Drawing.ObjectState.Disabled;
			info.RightButtons[0].Appearance.BackColor = info.RightButtons[0].DefaultAppearance.BackColor;
		}
	}
}
