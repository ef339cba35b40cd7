// Stand-in for Crownwood.DotNetMagic.Controls.TreeControl and Node: a tree built on the WinForms
// TreeView, with the node type, selection and colour properties its callers set.
using System.Drawing;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Controls
{
    public class Node : TreeNode
    {
        public Node(string text) : base(text)
        {
        }
    }

    public class TreeControl : TreeView
    {
        public TreeControl()
        {
            HideSelection = false;
        }

        /// <summary>The selected node; the tree selects a node on mouse down, before Click.</summary>
        public new Node SelectedNode
        {
            get { return base.SelectedNode as Node; }
            set { base.SelectedNode = value; }
        }

        public Node FocusNode { get; set; }

        public bool AutoEdit
        {
            get { return LabelEdit; }
            set { LabelEdit = value; }
        }

        public Color HotBackColor { get; set; }

        public Color HotForeColor { get; set; }

        public Color SelectedNoFocusBackColor { get; set; }

        public Color BorderColor { get; set; }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            TreeNode hit = GetNodeAt(e.X, e.Y);
            if (hit != null)
                base.SelectedNode = hit;
            base.OnMouseDown(e);
        }
    }
}
