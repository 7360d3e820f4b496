// Stand-in for DevExpress WinForms (DevExpress.XtraTreeList, .Nodes, .Columns): small working
// replacement on System.Windows.Forms, only the members AkteImporter uses. TreeList is a TreeView
// filled unbound with AppendNode; it shows the first node value as the node text and adds a focused
// node (the first node once nodes are added) and a (multi-)selection on top of the TreeView's
// SelectedNode.

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    /// <summary>
    /// Imitates the DevExpress tree list on a WinForms TreeView. Nodes are appended unbound, and
    /// each shows only the first of its values as its text. The list keeps its own focused node and
    /// selection next to the TreeView's SelectedNode: selecting a node moves the focus and updates
    /// the selection, and removing a node through TreeListNodes.Remove drops it from both. Column,
    /// option, appearance and look-and-feel objects are held as plain settings.
    /// </summary>
    public enum DrawFocusRectStyle
    {
        Default,
        None
    }

    public enum FilterMode
    {
        Default,
        Smart
    }

    public enum LineStyle
    {
        Default,
        None
    }

    public enum ShowFilterPanelMode
    {
        Default,
        Never
    }

    public enum TreeListBestFitNodes
    {
        Default,
        SkipThis
    }

    /// <summary>
    /// Like every options and appearance class here, this one only stores values, and the stub
    /// reads none of them except OptionsSelection.MultiSelect, while the DevExpress tree list acts
    /// on them; for example, Editable turns in-place cell editing on or off there.
    /// </summary>
    public class TreeListOptionsBehavior
    {
        public bool AutoPopulateColumns { get; set; } = true;

        public bool Editable { get; set; } = true;
    }

    public class TreeListOptionsClipboard
    {
        public DefaultBoolean AllowCopy { get; set; } = DefaultBoolean.Default;

        public DefaultBoolean CopyColumnHeaders { get; set; } = DefaultBoolean.Default;

        public DefaultBoolean CopyNodeHierarchy { get; set; } = DefaultBoolean.Default;
    }

    public class TreeListOptionsFilter
    {
        public bool AllowColumnMRUFilterList { get; set; } = true;

        public bool AllowFilterEditor { get; set; } = true;

        public bool AllowMRUFilterList { get; set; } = true;

        public FilterMode FilterMode { get; set; }

        public bool ShowAllValuesInCheckedFilterPopup { get; set; } = true;
    }

    public class TreeListOptionsFind
    {
        public bool HighlightFindResults { get; set; } = true;

        public bool ShowClearButton { get; set; } = true;

        public bool ShowCloseButton { get; set; } = true;

        public bool ShowFindButton { get; set; } = true;
    }

    public class TreeListOptionsLayout
    {
        public bool AddNewColumns { get; set; } = true;
    }

    public class TreeListOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;

        public bool EnableFooterMenu { get; set; } = true;

        public bool ShowAutoFilterRowItem { get; set; } = true;
    }

    public class TreeListOptionsSelection
    {
        /// <summary>Ctrl+click and Shift+click add nodes to the Selection.</summary>
        public bool MultiSelect { get; set; }

        public bool UseIndicatorForSelection { get; set; }
    }

    public class TreeListOptionsView
    {
        public TreeListBestFitNodes BestFitNodes { get; set; }

        public DrawFocusRectStyle FocusRectStyle { get; set; }

        public bool ShowColumns { get; set; } = true;

        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }

        public bool ShowHorzLines { get; set; } = true;

        public bool ShowIndicator { get; set; } = true;

        public bool ShowVertLines { get; set; } = true;

        public LineStyle TreeLineStyle { get; set; }
    }

    public class TreeListAppearanceCollection
    {
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();

        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
    }

    public class FocusedNodeChangedEventArgs : EventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode node)
        {
            Node = node;
        }

        /// <summary>The newly focused node; null when no node has focus.</summary>
        public TreeListNode Node { get; }
    }

    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    /// <summary>
    /// This hit info carries only the node, unlike the DevExpress one, which also reports the
    /// column and the kind of element under the point.
    /// </summary>
    public class TreeListHitInfo
    {
        internal TreeListHitInfo(TreeListNode node)
        {
            Node = node;
        }

        /// <summary>The node under the point, or null.</summary>
        public TreeListNode Node { get; }
    }

    /// <summary>The selected nodes; each change raises TreeList.SelectionChanged.</summary>
    public class TreeListMultiSelection : IEnumerable<TreeListNode>
    {
        private readonly TreeList treeList;
        private readonly List<TreeListNode> nodes = new List<TreeListNode>();

        internal TreeListMultiSelection(TreeList treeList)
        {
            this.treeList = treeList;
        }

        public void Add(TreeListNode node)
        {
            if (node != null && !nodes.Contains(node))
            {
                nodes.Add(node);
                treeList.OnSelectionChanged();
            }
        }

        public void Clear()
        {
            if (nodes.Count > 0)
            {
                nodes.Clear();
                treeList.OnSelectionChanged();
            }
        }

        public IEnumerator<TreeListNode> GetEnumerator()
        {
            return nodes.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        internal bool Contains(TreeListNode node)
        {
            return nodes.Contains(node);
        }

        /// <summary>Replaces the selection; raises SelectionChanged only when it differs.</summary>
        internal void Set(IEnumerable<TreeListNode> newNodes)
        {
            List<TreeListNode> list = newNodes.Where(n => n != null).Distinct().ToList();
            if (list.SequenceEqual(nodes))
            {
                return;
            }

            nodes.Clear();
            nodes.AddRange(list);
            treeList.OnSelectionChanged();
        }

        internal void Toggle(TreeListNode node)
        {
            if (!nodes.Remove(node))
            {
                nodes.Add(node);
            }

            treeList.OnSelectionChanged();
        }
    }

    public class TreeList : TreeView, ISupportInitialize
    {
        private readonly Dictionary<int, TreeListNode> nodesById = new Dictionary<int, TreeListNode>();
        private readonly List<TreeListNode> highlighted = new List<TreeListNode>();
        private int nextId;
        private TreeListNode focusedNode;
        private bool settingFocus;
        private int unboundLoad;

        public TreeList()
        {
            Nodes = new TreeListNodes(base.Nodes, () => this);
            Selection = new TreeListMultiSelection(this);
            LookAndFeel = new UserLookAndFeel(this);
            HideSelection = false;
        }

        /// <summary>The top-level nodes.</summary>
        public new TreeListNodes Nodes { get; }

        public TreeListColumnCollection Columns { get; } = new TreeListColumnCollection();

        public TreeListMultiSelection Selection { get; }

        public UserLookAndFeel LookAndFeel { get; }

        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();

        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();

        public TreeListOptionsClipboard OptionsClipboard { get; } = new TreeListOptionsClipboard();

        public TreeListOptionsFilter OptionsFilter { get; } = new TreeListOptionsFilter();

        public TreeListOptionsFind OptionsFind { get; } = new TreeListOptionsFind();

        public TreeListOptionsLayout OptionsLayout { get; } = new TreeListOptionsLayout();

        public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();

        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();

        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();

        /// <summary>
        /// KeyFieldName and ParentFieldName are kept but never read, as this stub has no data
        /// binding; in DevExpress they build the node hierarchy from a bound data source.
        /// </summary>
        public string KeyFieldName { get; set; }

        public string ParentFieldName { get; set; }

        /// <summary>Images for the nodes' ImageIndex / SelectImageIndex.</summary>
        public ImageList SelectImageList
        {
            get => ImageList;
            set
            {
                ImageList = value;
                foreach (TreeListNode node in AllNodes(Nodes))
                {
                    node.ApplyImages();
                }
            }
        }

        /// <summary>Setting it selects the node and raises FocusedNodeChanged when it changes.</summary>
        public TreeListNode FocusedNode
        {
            get => focusedNode;
            set
            {
                if (focusedNode == value)
                {
                    return;
                }

                settingFocus = true;
                try
                {
                    SelectedNode = value;
                }
                finally
                {
                    settingFocus = false;
                }

                ChangeFocus(value);
                if (!Selection.Contains(value))
                {
                    Selection.Set(new[] { value });
                }
            }
        }

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;

        public event EventHandler SelectionChanged;

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, object tag)
        {
            var node = new TreeListNode(nextId++, nodeData) { Tag = tag };
            (parentNode == null ? base.Nodes : parentNode.BaseNodes).Add(node);
            nodesById[node.Id] = node;
            node.ApplyImages();
            FocusFirstNode();
            return node;
        }

        /// <summary>
        /// stateImageIndex is ignored in this stub, whereas DevExpress shows it as the node's state
        /// image.
        /// </summary>
        public TreeListNode AppendNode(object nodeData, int parentNodeId, int imageIndex, int selectImageIndex, int stateImageIndex)
        {
            nodesById.TryGetValue(parentNodeId, out TreeListNode parent);
            TreeListNode node = AppendNode(nodeData, parent, null);
            node.ImageIndexValue = imageIndex;
            node.SelectImageIndex = selectImageIndex;
            return node;
        }

        public void ClearNodes()
        {
            base.Nodes.Clear();
            nodesById.Clear();
            nextId = 0;
            FocusedNode = null;
            Selection.Clear();
        }

        public void BeginUnboundLoad()
        {
            unboundLoad++;
            BeginUpdate();
        }

        /// <summary>Ends the load; the first node takes the focus when none has it.</summary>
        public void EndUnboundLoad()
        {
            EndUpdate();
            unboundLoad--;
            FocusFirstNode();
        }

        public TreeListHitInfo CalcHitInfo(Point point)
        {
            return new TreeListHitInfo(GetNodeAt(point) as TreeListNode);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal void OnSelectionChanged()
        {
            foreach (TreeListNode node in highlighted)
            {
                node.BackColor = Color.Empty;
                node.ForeColor = Color.Empty;
            }

            highlighted.Clear();
            if (OptionsSelection.MultiSelect)
            {
                foreach (TreeListNode node in Selection)
                {
                    node.BackColor = SystemColors.Highlight;
                    node.ForeColor = SystemColors.HighlightText;
                    highlighted.Add(node);
                }
            }

            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Drops focus and selection of nodes that were removed from the tree.</summary>
        internal void OnNodeRemoved()
        {
            if (focusedNode != null && focusedNode.TreeView != this)
            {
                FocusedNode = null;
            }

            Selection.Set(Selection.Where(n => n.TreeView == this));
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            if (settingFocus)
            {
                return;
            }

            var node = e.Node as TreeListNode;
            TreeListNode anchor = focusedNode;
            ChangeFocus(node);
            if (node != null && OptionsSelection.MultiSelect && (ModifierKeys & Keys.Control) == Keys.Control)
            {
                Selection.Toggle(node);
            }
            else if (node != null && anchor != null && OptionsSelection.MultiSelect && (ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                List<TreeListNode> visible = VisibleNodes().ToList();
                int from = visible.IndexOf(anchor);
                int to = visible.IndexOf(node);
                if (from < 0 || to < 0)
                {
                    Selection.Set(new[] { node });
                }
                else
                {
                    Selection.Set(visible.Skip(Math.Min(from, to)).Take(Math.Abs(to - from) + 1));
                }
            }
            else
            {
                Selection.Set(new[] { node });
            }
        }

        protected virtual void OnFocusedNodeChanged(FocusedNodeChangedEventArgs e)
        {
            FocusedNodeChanged?.Invoke(this, e);
        }

        private void ChangeFocus(TreeListNode node)
        {
            if (focusedNode == node)
            {
                return;
            }

            focusedNode = node;
            OnFocusedNodeChanged(new FocusedNodeChangedEventArgs(node));
        }

        /// <summary>As the tree list does, nodes added to a tree without a focused node focus the first one.</summary>
        private void FocusFirstNode()
        {
            if (unboundLoad == 0 && focusedNode == null && base.Nodes.Count > 0)
            {
                FocusedNode = (TreeListNode)base.Nodes[0];
            }
        }

        private IEnumerable<TreeListNode> VisibleNodes()
        {
            TreeNode node = base.Nodes.Count > 0 ? base.Nodes[0] : null;
            while (node != null)
            {
                yield return (TreeListNode)node;
                node = node.NextVisibleNode;
            }
        }

        private static IEnumerable<TreeListNode> AllNodes(TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                yield return node;
                foreach (TreeListNode child in AllNodes(node.Nodes))
                {
                    yield return child;
                }
            }
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>A tree node; its text is the first of the values it was appended with.</summary>
    public class TreeListNode : TreeNode
    {
        private int imageIndex = -1;
        private int selectImageIndex = -1;

        internal TreeListNode(int id, object nodeData)
        {
            Id = id;
            // The remaining values are dropped here, while DevExpress keeps one value per column
            // for each node.
            object first = nodeData is object[] values ? (values.Length > 0 ? values[0] : null) : nodeData;
            Text = first?.ToString() ?? string.Empty;
            Nodes = new TreeListNodes(base.Nodes, () => TreeView as TreeList);
        }

        public int Id { get; }

        /// <summary>The child nodes.</summary>
        public new TreeListNodes Nodes { get; }

        /// <summary>Image shown while the node is focused (an index into TreeList.SelectImageList).</summary>
        public int SelectImageIndex
        {
            get => selectImageIndex;
            set
            {
                selectImageIndex = value;
                ApplyImages();
            }
        }

        internal int ImageIndexValue
        {
            get => imageIndex;
            set
            {
                imageIndex = value;
                ApplyImages();
            }
        }

        internal TreeNodeCollection BaseNodes => base.Nodes;

        /// <summary>Passes the image indexes on to the TreeNode where the image list has them.</summary>
        internal void ApplyImages()
        {
            int count = TreeView?.ImageList?.Images.Count ?? 0;
            int shown = imageIndex >= 0 ? imageIndex : selectImageIndex;
            ImageIndex = shown >= 0 && shown < count ? shown : -1;
            SelectedImageIndex = selectImageIndex >= 0 && selectImageIndex < count ? selectImageIndex : ImageIndex;
        }
    }

    /// <summary>The child nodes of a TreeList or a node.</summary>
    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        private readonly TreeNodeCollection nodes;
        private readonly Func<TreeList> treeList;

        internal TreeListNodes(TreeNodeCollection nodes, Func<TreeList> treeList)
        {
            this.nodes = nodes;
            this.treeList = treeList;
        }

        public TreeListNode LastNode => nodes.Count == 0 ? null : (TreeListNode)nodes[nodes.Count - 1];

        /// <summary>Removes the node if it is in this collection; null or another node is ignored.</summary>
        public void Remove(TreeListNode node)
        {
            if (node == null || !nodes.Contains(node))
            {
                return;
            }

            TreeList owner = treeList();
            nodes.Remove(node);
            owner?.OnNodeRemoved();
        }

        public IEnumerator<TreeListNode> GetEnumerator()
        {
            foreach (TreeNode node in nodes)
            {
                yield return (TreeListNode)node;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;

        public bool AllowFocus { get; set; } = true;

        public bool AllowMove { get; set; } = true;

        public bool AllowMoveToCustomizationForm { get; set; } = true;

        public bool AllowSize { get; set; } = true;

        public bool AllowSort { get; set; } = true;

        public bool FixedWidth { get; set; }

        public bool ReadOnly { get; set; }

        public bool ShowInCustomizationForm { get; set; } = true;

        public bool ShowInExpressionEditor { get; set; } = true;
    }

    public class TreeListOptionsColumnFilter
    {
        public bool AllowAutoFilter { get; set; } = true;
    }

    /// <summary>A column of a TreeList; the tree shows the first column's values as node text.</summary>
    public class TreeListColumn : ColumnHeader
    {
        /// <summary>
        /// Columns are only stored here: the TreeView draws no column headers or cells, and nothing
        /// reads FieldName, Visible, VisibleIndex or the column options, while DevExpress lays the
        /// node values out in these columns.
        /// </summary>
        public string Caption
        {
            get => Text;
            set => Text = value;
        }

        public string FieldName { get; set; }

        public bool AllowIncrementalSearch { get; set; } = true;

        public int MinWidth { get; set; }

        public bool Visible { get; set; }

        public int VisibleIndex { get; set; } = -1;

        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();

        public TreeListOptionsColumnFilter OptionsFilter { get; } = new TreeListOptionsColumnFilter();
    }

    public class TreeListColumnCollection : Collection<TreeListColumn>
    {
        public void AddRange(TreeListColumn[] columns)
        {
            foreach (TreeListColumn column in columns)
            {
                Add(column);
            }
        }
    }
}
