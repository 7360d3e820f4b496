// Stand-in for DevExpress WinForms (DevExpress.XtraGrid, .Columns, .Views.Base, .Views.Grid,
// .Views.Grid.ViewInfo): small working replacement on System.Windows.Forms, only the members
// AkteImporter uses. GridControl is a DataGridView; its GridView is a component that adds its
// GridColumns (DataGridViewColumns) to the grid and turns the grid's events into the view's events.
// Row handles are indexes into the bound list.

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Export;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// GridControl follows its DataSource and rebinds the underlying DataGridView whenever the list
    /// changes or a DataTable's columns change. The GridView attached as MainView then rebuilds its
    /// auto-created columns and turns DataGridView clicks, formatting, painting, editing and
    /// selection events into DevExpress-style events. Unlike DevExpress, many option and appearance
    /// properties here are only stored and change nothing on screen.
    /// </summary>
    public class BaseViewCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views)
        {
            foreach (BaseView view in views)
            {
                Add(view);
            }
        }
    }

    /// <summary>
    /// A DataGridView showing DataSource through its MainView. DataSource is followed: a list with
    /// CollectionChanged (ObservableCollection) is re-bound on every change, and a DataTable's
    /// column changes re-create the columns of a view that has none of its own.
    /// </summary>
    public class GridControl : DataGridView
    {
        private object dataSource;
        private IBindingList boundList;
        private BaseView mainView;

        public GridControl()
        {
            LookAndFeel = new UserLookAndFeel(this);
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MultiSelect = false;
            EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
            BackgroundColor = SystemColors.Window;
        }

        public UserLookAndFeel LookAndFeel { get; }

        public BaseView MainView
        {
            get => mainView;
            set
            {
                mainView = value;
                (value as GridView)?.Attach(this);
            }
        }

        public BaseViewCollection ViewCollection { get; } = new BaseViewCollection();

        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        /// <summary>The bound list: an IList (e.g. an ObservableCollection), a DataTable or null.</summary>
        public new object DataSource
        {
            get => dataSource;
            set
            {
                if (dataSource is INotifyCollectionChanged oldList)
                {
                    oldList.CollectionChanged -= DataSource_CollectionChanged;
                }

                dataSource = value;
                if (value is INotifyCollectionChanged newList)
                {
                    newList.CollectionChanged += DataSource_CollectionChanged;
                }

                Rebind();
            }
        }

        /// <summary>The rows as a list, indexed by row handle; null when nothing is bound.</summary>
        internal IList List => dataSource == null ? null : ListBindingHelper.GetList(dataSource) as IList;

        internal void Rebind()
        {
            if (boundList != null)
            {
                boundList.ListChanged -= BoundList_ListChanged;
            }

            base.DataSource = null;
            IList list = List;
            boundList = list as IBindingList;
            (mainView as GridView)?.PrepareColumns(dataSource, list);
            // The binding context keeps the list's position; after a removal it may lie past the
            // end, so the manager reads the list again before the grid takes it.
            if (dataSource != null && BindingContext?[dataSource] is CurrencyManager manager)
            {
                manager.Refresh();
            }
            base.DataSource = dataSource;
            if (boundList != null)
            {
                boundList.ListChanged += BoundList_ListChanged;
            }
        }

        private void DataSource_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Rebind();
        }

        private void BoundList_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded
                || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted
                || e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
            {
                Rebind();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (dataSource is INotifyCollectionChanged list)
                {
                    list.CollectionChanged -= DataSource_CollectionChanged;
                }

                if (boundList != null)
                {
                    boundList.ListChanged -= BoundList_ListChanged;
                }
            }

            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items)
        {
            foreach (RepositoryItem item in items)
            {
                Add(item);
            }
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        private readonly GridColumn column;
        private bool allowEdit = true;
        private bool readOnly;
        private bool allowSize = true;
        private DefaultBoolean allowSort = DefaultBoolean.Default;

        internal OptionsColumn(GridColumn column)
        {
            this.column = column;
        }

        /// <summary>False makes the column's cells read-only.</summary>
        public bool AllowEdit
        {
            get => allowEdit;
            set
            {
                allowEdit = value;
                column.ReadOnly = !allowEdit || readOnly;
            }
        }

        public bool ReadOnly
        {
            get => readOnly;
            set
            {
                readOnly = value;
                column.ReadOnly = !allowEdit || readOnly;
            }
        }

        public bool AllowSize
        {
            get => allowSize;
            set
            {
                allowSize = value;
                column.Resizable = value ? DataGridViewTriState.True : DataGridViewTriState.False;
            }
        }

        /// <summary>False keeps the rows in list order, so row handles stay list indexes.</summary>
        public DefaultBoolean AllowSort
        {
            get => allowSort;
            set
            {
                allowSort = value;
                column.SortMode = value == DefaultBoolean.False ? DataGridViewColumnSortMode.NotSortable : DataGridViewColumnSortMode.Automatic;
            }
        }

        /// <summary>
        /// AllowFocus, AllowGroup, AllowMove and AllowShowHide are only stored here and change
        /// nothing in the grid, unlike DevExpress, where they control focusing, grouping, dragging
        /// and hiding the column.
        /// </summary>
        public bool AllowFocus { get; set; } = true;

        public DefaultBoolean AllowGroup { get; set; } = DefaultBoolean.Default;

        public bool AllowMove { get; set; } = true;

        public bool AllowShowHide { get; set; } = true;
    }

    /// <summary>
    /// This stub has no filtering at all, so both flags are only stored, while in DevExpress they
    /// switch the auto filter row and the column's filter dropdown.
    /// </summary>
    public class OptionsColumnFilter
    {
        public bool AllowAutoFilter { get; set; } = true;

        public bool AllowFilter { get; set; } = true;
    }

    /// <summary>
    /// A grid column: Caption is the header text, FieldName the bound property, VisibleIndex the
    /// position among the visible columns (-1: hidden). A RepositoryItemButtonEdit as ColumnEdit
    /// makes it a button column.
    /// </summary>
    public class GridColumn : DataGridViewColumn
    {
        private int visibleIndex = -1;
        private RepositoryItem columnEdit;

        public GridColumn()
            : base(new DataGridViewTextBoxCell())
        {
            Visible = false;
            OptionsColumn = new OptionsColumn(this);
        }

        public string Caption
        {
            get => HeaderText;
            set => HeaderText = value;
        }

        public string FieldName
        {
            get => DataPropertyName;
            set => DataPropertyName = value;
        }

        public int VisibleIndex
        {
            get => visibleIndex;
            set
            {
                visibleIndex = value;
                Visible = value >= 0;
                View?.ArrangeColumns();
            }
        }

        public RepositoryItem ColumnEdit
        {
            get => columnEdit;
            set
            {
                columnEdit = value;
                // Any repository item other than a button edit leaves a plain text cell, unlike
                // DevExpress, where ColumnEdit makes the cell use that item's own editor.
                CellTemplate = value is RepositoryItemButtonEdit ? (DataGridViewCell)new DataGridViewButtonCell() : new DataGridViewTextBoxCell();
            }
        }

        /// <summary>
        /// Stored but never read here; a button column always shows its button cell.
        /// </summary>
        public ShowButtonModeEnum ShowButtonMode { get; set; }

        public OptionsColumn OptionsColumn { get; }

        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();

        internal GridView View { get; set; }

        /// <summary>Created by the view for a data source when the view has no columns of its own.</summary>
        internal bool IsAutoCreated { get; set; }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly GridView view;

        internal GridColumnCollection(GridView view)
        {
            this.view = view;
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn column in columns)
            {
                Add(column);
            }
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            item.View = view;
            view.ColumnAdded(item);
        }

        protected override void RemoveItem(int index)
        {
            GridColumn item = this[index];
            base.RemoveItem(index);
            view.ColumnRemoved(item);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowButtonModeEnum
    {
        Default,
        ShowAlways
    }

    public enum ShowFilterPanelMode
    {
        Default,
        Never
    }

    public abstract class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, whereas DevExpress holds back the view's
        /// updates between the two calls.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public abstract class ColumnView : BaseView
    {
        /// <summary>The row handle of no row (DevExpress' GridControl.InvalidRowHandle).</summary>
        internal const int InvalidRowHandle = int.MinValue;

        public abstract GridColumn FocusedColumn { get; }

        /// <summary>The current row's handle, or int.MinValue when there is none.</summary>
        public abstract int FocusedRowHandle { get; }

        public abstract bool IsRowSelected(int rowHandle);
    }

    /// <summary>
    /// These arguments carry no Graphics, bounds or Handled flag in this stub, so a handler can
    /// only change button state in Cell's view info and cannot paint the cell itself as a
    /// DevExpress handler can.
    /// </summary>
    public class RowCellCustomDrawEventArgs : EventArgs
    {
        internal RowCellCustomDrawEventArgs(int rowHandle, object cell)
        {
            RowHandle = rowHandle;
            Cell = cell;
        }

        public int RowHandle { get; }

        /// <summary>The cell's GridCellInfo.</summary>
        public object Cell { get; }
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridCellInfo
    {
        internal GridCellInfo(BaseEditViewInfo viewInfo)
        {
            ViewInfo = viewInfo;
        }

        /// <summary>The cell editor's view info; a ButtonEditViewInfo in a button column.</summary>
        public BaseEditViewInfo ViewInfo { get; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle
    {
        Default,
        RowFocus
    }

    public class RowCellClickEventArgs : EventArgs
    {
        internal RowCellClickEventArgs(int rowHandle, GridColumn column)
        {
            RowHandle = rowHandle;
            Column = column;
        }

        public int RowHandle { get; }

        public GridColumn Column { get; }
    }

    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

    public class RowCellStyleEventArgs : EventArgs
    {
        internal RowCellStyleEventArgs(int rowHandle, GridColumn column)
        {
            RowHandle = rowHandle;
            Column = column;
        }

        public int RowHandle { get; }

        public GridColumn Column { get; }

        /// <summary>Colours for the cell; a colour left empty keeps the grid's own.</summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    /// <summary>
    /// Neither appearance is ever applied to the grid here, unlike DevExpress, where they style
    /// even rows and the focused cell.
    /// </summary>
    public class GridViewAppearances
    {
        public AppearanceObject EvenRow { get; } = new AppearanceObject();

        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
    }

    /// <summary>
    /// PasteMode is only stored; this stub adds no paste handling of its own.
    /// </summary>
    public class GridOptionsClipboard
    {
        public PasteMode PasteMode { get; set; }
    }

    /// <summary>
    /// Only stored; the stub has no layout saving or restoring for these to affect.
    /// </summary>
    public class OptionsColumnLayout
    {
        public bool AddNewColumns { get; set; } = true;

        public bool RemoveOldColumns { get; set; } = true;
    }

    public class GridOptionsLayout
    {
        public OptionsColumnLayout Columns { get; } = new OptionsColumnLayout();
    }

    /// <summary>
    /// Only stored; there is no filter editor, filter popup or MRU filter list behind these flags
    /// in this stub.
    /// </summary>
    public class GridOptionsFilter
    {
        public bool AllowColumnMRUFilterList { get; set; } = true;

        public bool AllowFilterEditor { get; set; } = true;

        public bool AllowFilterIncrementalSearch { get; set; } = true;

        public bool AllowMRUFilterList { get; set; } = true;

        public bool ShowAllTableValuesInCheckedFilterPopup { get; set; } = true;
    }

    /// <summary>
    /// Only stored; the grid shows none of the DevExpress column, footer or group panel menus.
    /// </summary>
    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;

        public bool EnableFooterMenu { get; set; } = true;

        public bool EnableGroupPanelMenu { get; set; } = true;

        public DefaultBoolean ShowAddNewSummaryItem { get; set; } = DefaultBoolean.Default;

        public bool ShowAutoFilterRowItem { get; set; } = true;

        public bool ShowDateTimeGroupIntervalItems { get; set; } = true;

        public bool ShowGroupSortSummaryItems { get; set; } = true;

        public bool ShowSplitItem { get; set; } = true;
    }

    public class GridOptionsNavigation
    {
        private readonly GridView view;
        private bool useTabKey = true;

        internal GridOptionsNavigation(GridView view)
        {
            this.view = view;
        }

        /// <summary>False lets Tab move the focus out of the grid.</summary>
        public bool UseTabKey
        {
            get => useTabKey;
            set
            {
                useTabKey = value;
                view.ApplyOptions();
            }
        }
    }

    public class GridOptionsSelection
    {
        private readonly GridView view;
        private bool multiSelect;

        internal GridOptionsSelection(GridView view)
        {
            this.view = view;
        }

        public bool MultiSelect
        {
            get => multiSelect;
            set
            {
                multiSelect = value;
                view.ApplyOptions();
            }
        }
    }

    public class GridOptionsView
    {
        private readonly GridView view;
        private bool showIndicator = true;
        private DefaultBoolean showHorizontalLines = DefaultBoolean.Default;
        private DefaultBoolean showVerticalLines = DefaultBoolean.Default;

        internal GridOptionsView(GridView view)
        {
            this.view = view;
        }

        /// <summary>The row header column.</summary>
        public bool ShowIndicator
        {
            get => showIndicator;
            set
            {
                showIndicator = value;
                view.ApplyOptions();
            }
        }

        public DefaultBoolean ShowHorizontalLines
        {
            get => showHorizontalLines;
            set
            {
                showHorizontalLines = value;
                view.ApplyOptions();
            }
        }

        public DefaultBoolean ShowVerticalLines
        {
            get => showVerticalLines;
            set
            {
                showVerticalLines = value;
                view.ApplyOptions();
            }
        }

        /// <summary>
        /// These four are only stored, so no group panel appears even though ShowGroupPanel
        /// defaults to true, which in DevExpress shows one.
        /// </summary>
        public bool ShowDetailButtons { get; set; } = true;

        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }

        public bool ShowGroupPanel { get; set; } = true;

        public bool ShowGroupExpandCollapseButtons { get; set; } = true;
    }

    /// <summary>
    /// The grid's view: its columns, selection, focused cell and events. Not a control: it works on
    /// the GridControl it is the MainView of.
    /// </summary>
    public class GridView : ColumnView
    {
        private GridControl grid;
        private bool suppressSelectionChanged;
        private BaseContainerValidateEditorEventArgs validatedEdit;
        private object editedValue;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
            OptionsNavigation = new GridOptionsNavigation(this);
            OptionsSelection = new GridOptionsSelection(this);
            OptionsView = new GridOptionsView(this);
        }

        public GridColumnCollection Columns { get; }

        public GridControl GridControl
        {
            get => grid;
            set => Attach(value);
        }

        /// <summary>
        /// ActiveFilterEnabled and FocusRectStyle are stored but never read in this stub.
        /// </summary>
        public bool ActiveFilterEnabled { get; set; } = true;

        public DrawFocusRectStyle FocusRectStyle { get; set; }

        public GridViewAppearances Appearance { get; } = new GridViewAppearances();

        public GridOptionsClipboard OptionsClipboard { get; } = new GridOptionsClipboard();

        public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();

        public GridOptionsLayout OptionsLayout { get; } = new GridOptionsLayout();

        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();

        public GridOptionsNavigation OptionsNavigation { get; }

        public GridOptionsSelection OptionsSelection { get; }

        public GridOptionsView OptionsView { get; }

        public override GridColumn FocusedColumn => grid?.CurrentCell?.OwningColumn as GridColumn;

        public override int FocusedRowHandle => grid?.CurrentCell?.RowIndex ?? InvalidRowHandle;

        public event RowCellClickEventHandler RowCellClick;

        public event RowCellStyleEventHandler RowCellStyle;

        public event RowCellCustomDrawEventHandler CustomDrawCell;

        /// <summary>Raised before a cell editor opens; Cancel keeps it closed.</summary>
        public event CancelEventHandler ShowingEditor;

        public event BaseContainerValidateEditorEventHandler ValidatingEditor;

        public event SelectionChangedEventHandler SelectionChanged;

        /// <summary>The list item of the row (a DataRowView for a DataTable), or null.</summary>
        public object GetRow(int rowHandle)
        {
            IList list = grid?.List;
            return list != null && rowHandle >= 0 && rowHandle < list.Count ? list[rowHandle] : null;
        }

        /// <summary>Handles of the selected rows, in ascending order.</summary>
        public int[] GetSelectedRows()
        {
            if (grid == null)
            {
                return new int[0];
            }

            return grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray();
        }

        public override bool IsRowSelected(int rowHandle)
        {
            return grid != null && rowHandle >= 0 && rowHandle < grid.Rows.Count && grid.Rows[rowHandle].Selected;
        }

        /// <summary>Adds the row to the selection and raises SelectionChanged.</summary>
        public void SelectRow(int rowHandle)
        {
            if (grid == null || rowHandle < 0 || rowHandle >= grid.Rows.Count)
            {
                return;
            }

            suppressSelectionChanged = true;
            try
            {
                grid.Rows[rowHandle].Selected = true;
            }
            finally
            {
                suppressSelectionChanged = false;
            }

            OnSelectionChanged();
        }

        /// <summary>Unselects all rows and raises SelectionChanged.</summary>
        public void ClearSelection()
        {
            if (grid == null)
            {
                return;
            }

            suppressSelectionChanged = true;
            try
            {
                grid.ClearSelection();
            }
            finally
            {
                suppressSelectionChanged = false;
            }

            OnSelectionChanged();
        }

        internal void Attach(GridControl gridControl)
        {
            if (grid == gridControl)
            {
                return;
            }

            if (grid != null)
            {
                Subscribe(grid, false);
                foreach (GridColumn column in Columns)
                {
                    grid.Columns.Remove(column);
                }
            }

            grid = gridControl;
            if (grid == null)
            {
                return;
            }

            if (grid.MainView != this)
            {
                grid.MainView = this;
            }

            Subscribe(grid, true);
            foreach (GridColumn column in Columns)
            {
                ColumnAdded(column);
            }

            ApplyOptions();
            if (grid.DataSource != null)
            {
                grid.Rebind();
            }
        }

        internal void ApplyOptions()
        {
            if (grid == null)
            {
                return;
            }

            grid.MultiSelect = OptionsSelection.MultiSelect;
            grid.RowHeadersVisible = OptionsView.ShowIndicator;
            grid.StandardTab = !OptionsNavigation.UseTabKey;
            bool horizontal = OptionsView.ShowHorizontalLines != DefaultBoolean.False;
            bool vertical = OptionsView.ShowVerticalLines != DefaultBoolean.False;
            grid.CellBorderStyle = horizontal && vertical ? DataGridViewCellBorderStyle.Single
                : horizontal ? DataGridViewCellBorderStyle.SingleHorizontal
                : vertical ? DataGridViewCellBorderStyle.SingleVertical
                : DataGridViewCellBorderStyle.None;
        }

        internal void ColumnAdded(GridColumn column)
        {
            if (grid != null && !grid.Columns.Contains(column))
            {
                grid.Columns.Add(column);
                ArrangeColumns();
            }
        }

        internal void ColumnRemoved(GridColumn column)
        {
            column.View = null;
            if (grid != null && grid.Columns.Contains(column))
            {
                grid.Columns.Remove(column);
            }
        }

        /// <summary>Orders the grid's columns by VisibleIndex, hidden ones last.</summary>
        internal void ArrangeColumns()
        {
            if (grid == null)
            {
                return;
            }

            List<GridColumn> ordered = Columns.Where(c => grid.Columns.Contains(c))
                .OrderBy(c => c.VisibleIndex < 0 ? int.MaxValue : c.VisibleIndex)
                .ToList();
            for (int i = 0; i < ordered.Count; i++)
            {
                ordered[i].DisplayIndex = i;
            }
        }

        /// <summary>
        /// Before binding: a view without columns of its own gets one column per list property
        /// (captions from a DataTable's column captions); empty text is saved as null, not DBNull,
        /// unless the rows are DataRowViews.
        /// </summary>
        internal void PrepareColumns(object dataSource, IList list)
        {
            if (Columns.All(c => c.IsAutoCreated))
            {
                foreach (GridColumn column in Columns.ToList())
                {
                    Columns.Remove(column);
                }

                if (dataSource != null)
                {
                    DataTable table = (list as DataView)?.Table;
                    int index = 0;
                    foreach (PropertyDescriptor property in ListBindingHelper.GetListItemProperties(dataSource))
                    {
                        if (typeof(IList).IsAssignableFrom(property.PropertyType) && property.PropertyType != typeof(byte[]))
                        {
                            continue;
                        }

                        Columns.Add(new GridColumn
                        {
                            Name = property.Name,
                            FieldName = property.Name,
                            Caption = table?.Columns[property.Name]?.Caption ?? property.DisplayName,
                            IsAutoCreated = true,
                            VisibleIndex = index++
                        });
                    }
                }
            }

            object nullValue = list is DataView ? DBNull.Value : null;
            foreach (GridColumn column in Columns)
            {
                column.DefaultCellStyle.DataSourceNullValue = nullValue;
            }
        }

        protected virtual void OnSelectionChanged()
        {
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
        }

        private void Subscribe(GridControl gridControl, bool subscribe)
        {
            if (subscribe)
            {
                gridControl.CellMouseClick += Grid_CellMouseClick;
                gridControl.CellClick += Grid_CellClick;
                gridControl.CellFormatting += Grid_CellFormatting;
                gridControl.CellPainting += Grid_CellPainting;
                gridControl.CellBeginEdit += Grid_CellBeginEdit;
                gridControl.CellValidating += Grid_CellValidating;
                gridControl.CellParsing += Grid_CellParsing;
                gridControl.CellEndEdit += Grid_CellEndEdit;
                gridControl.DataError += Grid_DataError;
                gridControl.SelectionChanged += Grid_SelectionChanged;
            }
            else
            {
                gridControl.CellMouseClick -= Grid_CellMouseClick;
                gridControl.CellClick -= Grid_CellClick;
                gridControl.CellFormatting -= Grid_CellFormatting;
                gridControl.CellPainting -= Grid_CellPainting;
                gridControl.CellBeginEdit -= Grid_CellBeginEdit;
                gridControl.CellValidating -= Grid_CellValidating;
                gridControl.CellParsing -= Grid_CellParsing;
                gridControl.CellEndEdit -= Grid_CellEndEdit;
                gridControl.DataError -= Grid_DataError;
                gridControl.SelectionChanged -= Grid_SelectionChanged;
            }
        }

        private GridColumn ColumnAt(int columnIndex)
        {
            return columnIndex >= 0 && columnIndex < grid.Columns.Count ? grid.Columns[columnIndex] as GridColumn : null;
        }

        private void Grid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                RowCellClick?.Invoke(this, new RowCellClickEventArgs(e.RowIndex, ColumnAt(e.ColumnIndex)));
            }
        }

        /// <summary>A click on an editable cell opens its editor.</summary>
        private void Grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && !grid.IsCurrentCellInEditMode
                && grid.CurrentCell != null && grid.CurrentCell.RowIndex == e.RowIndex && grid.CurrentCell.ColumnIndex == e.ColumnIndex
                && !grid.CurrentCell.ReadOnly)
            {
                grid.BeginEdit(true);
            }
        }

        private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            GridColumn column = ColumnAt(e.ColumnIndex);
            if (e.RowIndex < 0 || column == null)
            {
                return;
            }

            // A button column shows only the first button's caption in place of the cell value and
            // ignores further buttons, unlike a DevExpress ButtonEdit, which draws each of its
            // visible buttons.
            if (column.ColumnEdit is RepositoryItemButtonEdit buttonEdit && buttonEdit.Buttons.Count > 0)
            {
                e.Value = buttonEdit.Buttons[0].Caption;
                e.FormattingApplied = true;
            }

            var args = new RowCellStyleEventArgs(e.RowIndex, column);
            RowCellStyle?.Invoke(this, args);
            if (!args.Appearance.BackColor.IsEmpty)
            {
                e.CellStyle.BackColor = args.Appearance.BackColor;
                e.CellStyle.SelectionBackColor = args.Appearance.BackColor;
                e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
            }

            if (!args.Appearance.ForeColor.IsEmpty)
            {
                e.CellStyle.ForeColor = args.Appearance.ForeColor;
                e.CellStyle.SelectionForeColor = args.Appearance.ForeColor;
            }
        }

        /// <summary>Raises CustomDrawCell; a button column's cell is then drawn from the buttons' state.</summary>
        private void Grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            GridColumn column = ColumnAt(e.ColumnIndex);
            if (e.RowIndex < 0 || column == null)
            {
                return;
            }

            BaseEditViewInfo viewInfo = column.ColumnEdit is RepositoryItemButtonEdit buttonEdit
                ? new ButtonEditViewInfo(buttonEdit)
                : new BaseEditViewInfo();
            CustomDrawCell?.Invoke(this, new RowCellCustomDrawEventArgs(e.RowIndex, new GridCellInfo(viewInfo)));
            // Only the first right button is drawn, and only as a flat or raised box, rather than
            // with DevExpress skin painting.
            if (viewInfo is ButtonEditViewInfo buttonInfo && buttonInfo.RightButtons.Count > 0)
            {
                e.PaintBackground(e.CellBounds, false);
                EditorButtonObjectInfoArgs button = buttonInfo.RightButtons[0];
                Rectangle bounds = Rectangle.Inflate(e.CellBounds, -1, -1);
                bool disabled = button.State == ObjectState.Disabled;
                Color back = button.Appearance.BackColor.IsEmpty ? button.DefaultAppearance.BackColor : button.Appearance.BackColor;
                using (var brush = new SolidBrush(back))
                {
                    e.Graphics.FillRectangle(brush, bounds);
                }

                ControlPaint.DrawBorder3D(e.Graphics, bounds, disabled ? Border3DStyle.Flat : Border3DStyle.Raised);
                TextRenderer.DrawText(e.Graphics, button.Button.Caption, e.CellStyle.Font, bounds,
                    disabled ? SystemColors.GrayText : SystemColors.ControlText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                e.Handled = true;
            }
        }

        private void Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            var args = new CancelEventArgs();
            ShowingEditor?.Invoke(this, args);
            e.Cancel |= args.Cancel;
        }

        /// <summary>An edited value goes through ValidatingEditor; an invalid one keeps the editor open.</summary>
        private void Grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            validatedEdit = null;
            if (!grid.IsCurrentCellInEditMode || e.RowIndex < 0)
            {
                return;
            }

            var args = new BaseContainerValidateEditorEventArgs(e.FormattedValue);
            ValidatingEditor?.Invoke(this, args);
            DataGridViewCell cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (!args.Valid)
            {
                cell.ErrorText = string.IsNullOrEmpty(args.ErrorText) ? "Invalid value" : args.ErrorText;
                e.Cancel = true;
                return;
            }

            cell.ErrorText = string.Empty;
            validatedEdit = args;
            editedValue = e.FormattedValue;
        }

        /// <summary>Saves the value as ValidatingEditor left it.</summary>
        private void Grid_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            if (validatedEdit != null && TryConvert(validatedEdit.Value, e.DesiredType, out object value))
            {
                e.Value = value;
                e.ParsingApplied = true;
            }
        }

        /// <summary>
        /// Where the runtime saved the edited text without CellParsing (Mono), a value that
        /// ValidatingEditor replaced is saved here.
        /// </summary>
        private void Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            BaseContainerValidateEditorEventArgs args = validatedEdit;
            validatedEdit = null;
            if (args == null || Equals(args.Value, editedValue) || e.RowIndex < 0 || e.RowIndex >= grid.Rows.Count)
            {
                return;
            }

            DataGridViewCell cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (TryConvert(args.Value, cell.ValueType ?? typeof(object), out object value) && !Equals(cell.Value, value))
            {
                cell.Value = value;
            }
        }

        private static bool TryConvert(object value, Type type, out object result)
        {
            result = value;
            if (value == null || type.IsInstanceOfType(value))
            {
                return true;
            }

            TypeConverter converter = TypeDescriptor.GetConverter(type);
            if (!converter.CanConvertFrom(value.GetType()))
            {
                return false;
            }

            result = converter.ConvertFrom(value);
            return true;
        }

        private void Grid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && e.RowIndex < grid.Rows.Count)
            {
                grid.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = e.Exception?.Message ?? string.Empty;
            }
        }

        private void Grid_SelectionChanged(object sender, EventArgs e)
        {
            if (!suppressSelectionChanged)
            {
                OnSelectionChanged();
            }
        }
    }
}
