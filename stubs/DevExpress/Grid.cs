// Stand-in for DevExpress XtraGrid and XtraTab: GridControl/GridView over a DataGridView bound to its DataSource,
// XtraTabControl over TabControl. Only the members PDF Super Toolkit calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn { public bool AllowEdit { get; set; } = true; }
    public class GridColumn : Component
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; } = -1;
        public int Width { get; set; } = 75;
        public RepositoryItem ColumnEdit { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
    }
    public class GridColumnCollection : List<GridColumn> { public void AddRange(GridColumn[] columns) { base.AddRange(columns); } }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
    public class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public GridControl GridControl { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class OptionsBehavior { public bool Editable { get; set; } = true; public bool AutoExpandAllGroups { get; set; } }
    public class OptionsSelection { public bool MultiSelect { get; set; } }
    public class OptionsCustomization { public bool AllowFilter { get; set; } public bool AllowGroup { get; set; } }
    public class OptionsView { public bool ShowGroupPanel { get; set; } public bool ColumnAutoWidth { get; set; } public bool ShowIndicator { get; set; } public bool ShowGroupExpandCollapseButtons { get; set; } }
    public class GridView : BaseView
    {
        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public OptionsBehavior OptionsBehavior { get; } = new OptionsBehavior();
        public OptionsSelection OptionsSelection { get; } = new OptionsSelection();
        public OptionsCustomization OptionsCustomization { get; } = new OptionsCustomization();
        public OptionsView OptionsView { get; } = new OptionsView();
        public event CellValueChangedEventHandler CellValueChanging;
        public event CellValueChangedEventHandler CellValueChanged;
        public int RowCount => GridControl?.Rows.Count ?? 0;
        public int FocusedRowHandle
        {
            get => GridControl?.CurrentCell?.RowIndex ?? -1;
            set { if (GridControl != null && value >= 0 && value < RowCount) GridControl.CurrentCell = GridControl.Rows[value].Cells[0]; }
        }
        public int[] GetSelectedRows() =>
            GridControl == null ? new int[0] : GridControl.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex).Distinct().OrderBy(i => i).ToArray();
        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            // The value is read by reflection on a property named FieldName, so rows of a
            // DataTable (DataRowView items) give null here, whereas DevExpress reads their
            // columns.
            object objRow = GridControl.Rows[rowHandle].DataBoundItem;
            return objRow?.GetType().GetProperty(column.FieldName)?.GetValue(objRow);
        }
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            object objRow = GridControl.Rows[rowHandle].DataBoundItem;
            objRow?.GetType().GetProperty(column.FieldName)?.SetValue(objRow, value);
            GridControl.InvalidateRow(rowHandle);
        }
        /// <summary>
        /// Both events are raised together, after the new value is already committed to the bound
        /// row. In DevExpress, CellValueChanging is raised while the user is still editing, before
        /// the value is posted.
        /// </summary>
        internal void RaiseCellValueChanging(CellValueChangedEventArgs e) { CellValueChanging?.Invoke(this, e); CellValueChanged?.Invoke(this, e); }
    }
}

namespace DevExpress.XtraGrid
{
    public class GridControl : DataGridView
    {
        BaseView mMainView;
        public GridControl()
        {
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            RowHeadersVisible = false;
            CurrentCellDirtyStateChanged += (s, e) => { if (IsCurrentCellDirty) CommitEdit(DataGridViewDataErrorContexts.Commit); };
            CellValueChanged += (s, e) =>
            {
                if (e.RowIndex >= 0 && mMainView is GridView view && Columns[e.ColumnIndex].Tag is GridColumn column)
                    view.RaiseCellValueChanging(new CellValueChangedEventArgs(e.RowIndex, column, Rows[e.RowIndex].Cells[e.ColumnIndex].Value));
            };
        }
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
        public BaseView MainView
        {
            get => mMainView;
            set { mMainView = value; if (value != null) value.GridControl = this; }
        }
        public new object DataSource
        {
            get => base.DataSource;
            // Columns are made only once, on the first set, from the view's visible columns.
            // Columns added or changed later are not shown, while a DevExpress grid reflects
            // changes to its view's columns.
            set { if (Columns.Count == 0) DoCreateColumns(); DoBind(value); }
        }
        public void RefreshDataSource() { DoBind(base.DataSource); }
        // Binds the list anew, in a new binding context: the old one may still point past the end of the list
        void DoBind(object objSource)
        {
            base.DataSource = null;
            BindingContext = new BindingContext();
            base.DataSource = objSource;
        }
        void DoCreateColumns()
        {
            if (!(mMainView is GridView view)) return;
            MultiSelect = view.OptionsSelection.MultiSelect;
            foreach (GridColumn column in view.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
            {
                DataGridViewColumn dgvColumn;
                if (column.ColumnEdit is RepositoryItemComboBox cmb)
                {
                    var cmbColumn = new DataGridViewComboBoxColumn();
                    foreach (object item in cmb.Items) cmbColumn.Items.Add(item);
                    dgvColumn = cmbColumn;
                }
                else dgvColumn = new DataGridViewTextBoxColumn();
                dgvColumn.Name = column.Name;
                dgvColumn.HeaderText = column.Caption;
                dgvColumn.DataPropertyName = column.FieldName;
                dgvColumn.Width = column.Width;
                // A column with a ColumnEdit stays editable even when OptionsBehavior.Editable is
                // false. In DevExpress, a view that is not Editable opens no cell editor.
                dgvColumn.ReadOnly = !(view.OptionsBehavior.Editable || column.ColumnEdit != null) || (!column.OptionsColumn.AllowEdit && column.ColumnEdit == null);
                dgvColumn.Tag = column;
                Columns.Add(dgvColumn);
            }
        }
    }
}

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage { }
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        public new Padding Padding { get; set; }
        public XtraTabPage SelectedTabPage { get => SelectedTab as XtraTabPage; set => SelectedTab = value; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
