// Stand-in for the host program's managed-object tree (LanveTec.Controls, in its ENClient assembly), which can't
// be had here: the interfaces that the add-ins implement and the control that their properties dialog shows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LanveTec.Controls
{
	public interface IManagedObject
	{
		UserControl CreateControl();
		string Description { get; }
		string TitleDescription { get; }
		bool IsDeleteVisible { get; }
		bool IsRenameVisible { get; }
		bool IsPropertiesVisible { get; }
		void Delete();
		void Rename(string newName);
		void Move(int delta);
	}

	public interface IManagedContainer : IManagedObject
	{
		IEnumerable<IManagedCollection> GetManagedLists();
	}

	public interface IManagedCollection : IEnumerable
	{
		IManagedObject Add();
		string Name { get; }
		string SingularName { get; }
		bool IsNewVisible { get; }
		bool IsSorted { get; }
	}

	/// <summary>
	/// A tree of a container, its lists and their items, with the selected object's editor beside it. An
	/// editor stores its edits into its object when it is validated.
	/// </summary>
	public class ContainerObjectControl : UserControl
	{
		private TreeView mTree = new TreeView();
		private Label mTitle = new Label();
		private Panel mEditorPanel = new Panel();
		private Button mNewButton = new Button();
		private Button mDeleteButton = new Button();

		public ContainerObjectControl()
		{
			// Editors are validated by CheckSaveChanges, not when the focus moves to the tree or a button.
			mTree.Name = "mTree";
			mTree.CausesValidation = false;
			mTree.Dock = DockStyle.Left;
			mTree.Width = 200;
			mTree.HideSelection = false;
			mTree.BeforeSelect += new TreeViewCancelEventHandler(mTree_BeforeSelect);
			mTree.AfterSelect += new TreeViewEventHandler(mTree_AfterSelect);
			mTitle.Dock = DockStyle.Top;
			mEditorPanel.Dock = DockStyle.Fill;
			mNewButton.Name = "mNewButton";
			mNewButton.AutoSize = true;
			mNewButton.CausesValidation = false;
			mNewButton.Click += new EventHandler(mNewButton_Click);
			mDeleteButton.Name = "mDeleteButton";
			mDeleteButton.Text = "Delete";
			mDeleteButton.CausesValidation = false;
			mDeleteButton.Click += new EventHandler(mDeleteButton_Click);
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = 32;
			buttons.Controls.Add(mNewButton);
			buttons.Controls.Add(mDeleteButton);
			Controls.Add(mEditorPanel);
			Controls.Add(mTitle);
			Controls.Add(buttons);
			Controls.Add(mTree);
		}

		public void Initialize(IManagedContainer container)
		{
			mTree.Nodes.Clear();
			mTree.SelectedNode = AddObject(mTree.Nodes, container);
		}

		public void ExpandAll()
		{
			mTree.ExpandAll();
		}

		/// <summary>
		/// Makes the shown editor store its edits into its object; what that throws reaches the caller.
		/// </summary>
		public void CheckSaveChanges()
		{
			ValidateChildren(ValidationConstraints.None);
		}

		private TreeNode AddObject(TreeNodeCollection nodes, IManagedObject managedObject)
		{
			TreeNode node = nodes.Add(managedObject.ToString());
			node.Tag = managedObject;
			IManagedContainer container = managedObject as IManagedContainer;
			if (container != null)
			{
				foreach (IManagedCollection list in container.GetManagedLists())
				{
					TreeNode listNode = node.Nodes.Add(list.Name);
					listNode.Tag = list;
					AddItems(listNode);
				}
			}
			return node;
		}

		private void AddItems(TreeNode listNode)
		{
			IManagedCollection list = (IManagedCollection)listNode.Tag;
			IEnumerable<IManagedObject> items = list.Cast<IManagedObject>();
			if (list.IsSorted)
			{
				items = items.OrderBy(item => item.ToString(), StringComparer.CurrentCulture);
			}
			foreach (IManagedObject item in items)
			{
				AddObject(listNode.Nodes, item);
			}
		}

		private void ClearEditor()
		{
			while (mEditorPanel.Controls.Count > 0)
			{
				mEditorPanel.Controls[0].Dispose();
			}
		}

		private void mTree_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			// The shown editor stores its edits before another object's editor takes its place.
			try
			{
				CheckSaveChanges();
			}
			catch (Exception exception)
			{
				MessageBox.Show(String.Format("Sorry, {0}", exception.Message), FindForm().Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				e.Cancel = true;
			}
		}

		private void mTree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			ClearEditor();
			IManagedObject managedObject = e.Node.Tag as IManagedObject;
			IManagedCollection list = e.Node.Tag as IManagedCollection;
			if (managedObject != null)
			{
				mTitle.Text = managedObject.TitleDescription;
				UserControl editor = managedObject.CreateControl();
				editor.Dock = DockStyle.Fill;
				mEditorPanel.Controls.Add(editor);
			}
			else
			{
				mTitle.Text = list.Name;
				mNewButton.Text = "New " + list.SingularName;
			}
			mNewButton.Visible = list != null && list.IsNewVisible;
			mDeleteButton.Visible = managedObject != null && managedObject.IsDeleteVisible;
		}

		private void mNewButton_Click(object sender, EventArgs e)
		{
			TreeNode listNode = mTree.SelectedNode;
			IManagedObject added = ((IManagedCollection)listNode.Tag).Add();
			if (added != null)
			{
				listNode.Nodes.Clear();
				AddItems(listNode);
				listNode.ExpandAll();
				mTree.SelectedNode = listNode.Nodes.Cast<TreeNode>().First(node => node.Tag == added);
			}
		}

		private void mDeleteButton_Click(object sender, EventArgs e)
		{
			TreeNode node = mTree.SelectedNode;
			IManagedObject managedObject = (IManagedObject)node.Tag;
			if (MessageBox.Show(String.Format("Delete {0}?", managedObject.Description), FindForm().Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// The editor goes first, so that its edits are not stored into the deleted object.
				ClearEditor();
				managedObject.Delete();
				mTree.SelectedNode = node.Parent;
				node.Remove();
			}
		}
	}
}
