/*
 * Tree view and tree node that use the adapter's event types and resource-handle images. TreeView
 * raises AfterSelect and BeforeSelect through its own handlers before the base methods run, and it
 * starts with an image list ready for icons. A node's Image setter converts the handle to a bitmap
 * and adds it once per file name to the main tree's image list, or to its own tree's list. The
 * setter then points the node's normal and selected indices at that image. Disposing a node
 * removes it from its tree.
 */
using System.Collections.Generic;
using Tree = System.Windows.Forms;

namespace Gizmox.WebGUI.Forms
{
    public partial class TreeView : Tree.TreeView
    {
        /// <summary>
        /// Node images are added to this list, so it has to exist before any node in this tree gets
        /// an Image. Every icon is scaled to 16 by 16 at 32-bit colour.
        /// </summary>
        public TreeView() : base()
        {
            this.ImageList = new System.Windows.Forms.ImageList();
            this.ImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.ImageList.ImageSize = new System.Drawing.Size(16, 16);
        }

        public Component[] DragTargets
        {
            get
            {
                return null;
            }

            set
            {
            }
        }

        public RegisteredClientAction ClientAction
        {
            get
            {
                return null;
            }

            set
            {
            }
        }

        public AnchorStyles Anchor
        {
            get
            {
                return (AnchorStyles)base.Anchor;
            }

            set
            {
                base.Anchor = (System.Windows.Forms.AnchorStyles)value;
            }
        }

        private TreeViewEventHandler afterSelectHandler;
        public event TreeViewEventHandler AfterSelect
        {
            add
            {
                afterSelectHandler += value;
            }

            remove
            {
                afterSelectHandler -= value;
            }
        }
        /// <summary>
        /// Adapter handlers run first with wrapped arguments, then the base method raises the
        /// inherited event, so both sets of handlers see each selection.
        /// </summary>
        protected override void OnAfterSelect(Tree.TreeViewEventArgs e)
        {
            if (afterSelectHandler != null)
            {
                afterSelectHandler(this, new TreeViewEventArgs(e.Node, e.Action));
            }
            base.OnAfterSelect(e);
        }

        private TreeViewCancelEventHandler beforeSelect;
        public event TreeViewCancelEventHandler BeforeSelect
        {
            add
            {
                beforeSelect += value;
            }

            remove
            {
                beforeSelect -= value;
            }
        }
        /// <summary>
        /// Cancel is copied in and back out. A handler that sets args.Cancel to true therefore
        /// makes e.Cancel true before the base method and the tree act, and the selection stays
        /// where it was.
        /// </summary>
        protected override void OnBeforeSelect(Tree.TreeViewCancelEventArgs e)
        {
            if (beforeSelect != null)
            {
                TreeViewCancelEventArgs args = new TreeViewCancelEventArgs(e.Node, e.Cancel, e.Action);
                beforeSelect(this, args);
                e.Cancel = args.Cancel;
            }
            base.OnBeforeSelect(e);
        }

    }

    public class TreeNode : Tree.TreeNode, System.IDisposable
    {
        /// <summary>
        /// A web node held client resources; here disposing takes the node out of its tree.
        /// </summary>
        public void Dispose()
        {
            this.Remove();
        }

        private global::Gizmox.WebGUI.Common.Resources.ResourceHandle selImg;
        /// <summary>
        /// Shared by all nodes. It maps a file name to its index in
        /// the main form's mainTreeView's image list, so each file is added only once.
        /// </summary>
        private static Dictionary<string, int> imgIndexDict = new Dictionary<string, int>();
        private global::Gizmox.WebGUI.Common.Resources.ResourceHandle resHandle;

        public TreeNode(): base() { }
        public TreeNode(string text): base(text) { }

        /// <summary>
        /// Stored only. The Image setter sets SelectedImageIndex to its own index, so this handle
        /// does not change what a selected node shows.
        /// </summary>
        public Gizmox.WebGUI.Common.Resources.ResourceHandle SelectedImage
        {
            get
            {
                return this.selImg;
            }
            set
            {
                this.selImg = value;
            }
        }

        public new Gizmox.WebGUI.Common.Resources.ResourceHandle Image
        {
            get
            {
                return resHandle;
            }
            set
            {
                resHandle = value; 
                System.Drawing.Image img = (System.Drawing.Image)resHandle;
                
                // Without a main tree (no main form yet) the node's own tree holds the image.
                Tree.TreeView mainTree = Context.MainTreeView ?? this.TreeView;
                // Without a bitmap or any tree, the handle is stored but the indices stay as they
                // were. The image is not applied later when the node joins a tree.
                if (img != null && mainTree != null)
                {
                    // Example: the first node given a handle with FileName "a.png" adds the image
                    // and caches its index, say 3; later nodes with "a.png" get 3 without a new
                    // add. The cache does not record which tree's list an index came from.
                    if (imgIndexDict.ContainsKey(resHandle.FileName))
                    {
                        this.SelectedImageIndex = this.ImageIndex = imgIndexDict[resHandle.FileName];
                    }
                    else
                    {
                        imgIndexDict[resHandle.FileName] = this.SelectedImageIndex = this.ImageIndex = mainTree.ImageList.Images.Add(img, System.Drawing.Color.Transparent);
                    }
                }
            }
        }


        public new bool IsExpanded
        {
            get
            {
                return base.IsExpanded;
            }
            set
            {
                // true calls Expand and false calls Collapse, so the state changes at once instead
                // of being stored as a flag.
                if (value == true)
                {
                    this.Expand();
                }
                else
                {
                    this.Collapse();
                }
            }
        }
    }
}
