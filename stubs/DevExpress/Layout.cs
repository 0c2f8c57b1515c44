// Stand-in for DevExpress XtraLayout: a panel that places its items' controls in the columns of its table layout.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraLayout.Utils { public enum LayoutMode { Regular, Flow, Table } }

namespace DevExpress.XtraLayout
{
    public class ColumnDefinition { public SizeType SizeType { get; set; } public double Width { get; set; } }
    public class RowDefinition { public SizeType SizeType { get; set; } public double Height { get; set; } }
    public class DefinitionCollection<T> : List<T> { public void AddRange(T[] items) { base.AddRange(items); } }
    public class OptionsTableLayoutGroup
    {
        public DefinitionCollection<ColumnDefinition> ColumnDefinitions { get; } = new DefinitionCollection<ColumnDefinition>();
        public DefinitionCollection<RowDefinition> RowDefinitions { get; } = new DefinitionCollection<RowDefinition>();
    }
    public class OptionsTableLayoutItem { public int ColumnIndex { get; set; } public int RowIndex { get; set; } }
    public class BaseLayoutItem : Component
    {
        public string Name { get; set; }
        public bool TextVisible { get; set; }
    }
    public class LayoutControlItem : BaseLayoutItem
    {
        public Control Control { get; set; }
        public OptionsTableLayoutItem OptionsTableLayoutItem { get; } = new OptionsTableLayoutItem();
    }
    public class LayoutControlGroup : BaseLayoutItem, ISupportInitialize
    {
        public DefinitionCollection<BaseLayoutItem> Items { get; } = new DefinitionCollection<BaseLayoutItem>();
        public Utils.LayoutMode LayoutMode { get; set; }
        public OptionsTableLayoutGroup OptionsTableLayoutGroup { get; } = new OptionsTableLayoutGroup();
        public DevExpress.Utils.DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public bool GroupBordersVisible { get; set; }
        /// <summary>
        /// Empty here, whereas the real layout group defers updating its layout until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }
    public class LayoutControl : Panel, ISupportInitialize
    {
        public LayoutControlGroup Root { get; set; }
        /// <summary>
        /// Empty here, whereas the real layout control holds back layout changes until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (Root == null) return;
            var columns = Root.OptionsTableLayoutGroup.ColumnDefinitions;
            double dblTotal = 0;
            foreach (ColumnDefinition column in columns) dblTotal += column.Width;
            foreach (BaseLayoutItem item in Root.Items)
            {
                if (!(item is LayoutControlItem lci) || lci.Control == null) continue;
                double dblLeft = 0;
                int intColumn = lci.OptionsTableLayoutItem.ColumnIndex;
                for (int i = 0; i < intColumn && i < columns.Count; i++) dblLeft += columns[i].Width;
                double dblWidth = intColumn < columns.Count ? columns[intColumn].Width : dblTotal;
                if (dblTotal <= 0) { dblTotal = 1; dblWidth = 1; }
                // Unlike the real layout control, this places each control in its column's
                // proportional share of the client width, spanning the full client height with a
                // 2-pixel inset, and ignores RowIndex, row definitions, SizeType and text labels.
                lci.Control.Bounds = new Rectangle((int)(ClientSize.Width * dblLeft / dblTotal) + 2, 2, (int)(ClientSize.Width * dblWidth / dblTotal) - 4, ClientSize.Height - 4);
            }
        }
    }
}
