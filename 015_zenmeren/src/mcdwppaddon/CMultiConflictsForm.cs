using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using MathCadOBVITECClientLib;

namespace mcdwppaddon
{
public partial class CMultiConflictsForm : Form
{
private unsafe CConflictsList* m_conflicts;

    private Panel topPanel;
    private Panel bottomPanel;
    private Button closeButton;
    private Panel centerPanel;
    private Label conflictsSummary;
    private CSplitButton resolutionsButton;
    private SplitContainer infoSplit;
    private DataGridView conflictsGridView;
    private GroupBox conflictDescriptionGroupBox;
    private TextBox conflictDescription;
    private DataGridViewTextBoxColumn ObjectColumn;
    private DataGridViewTextBoxColumn DescriptionColumn;
    private DataGridViewComboBoxColumn ActionColumn;
    private System.ComponentModel.Container components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            try
            {
                cge();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        else
        {
            base.Dispose(disposing);
        }
    }

    private void cge()
    {
        if (components != null)
        {
            components.Dispose();
        }
    }

    private void OnConflictEnter(object sender, DataGridViewCellEventArgs e)
    {
        DataGridViewRow selectedRow = null;

        selectedRow = conflictsGridView.Rows[e.RowIndex];

        conflictDescription.Text = selectedRow.Cells[DescriptionColumn.Index].Value.ToString();
    }

    /// <summary>
    /// The chosen resolution belongs to the native conflict, which the native half (Module1.cs,
    /// not built) sets; the managed row keeps it in its Action cell.
    /// </summary>
    private void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
    }

    private void OnCurrentCellDirtyStateChanged(object sender, EventArgs e)
    {
        if (conflictsGridView.IsCurrentCellDirty)
        {
            conflictsGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }
    }

    private void OnSetAll(object sender, EventArgs e)
    {
        ContextMenuStrip theStrip = null;
        MouseEventArgs me = null;
        ToolStripItem theItem = null;
        string resolutionName = null;
        IEnumerator rowEnumerator = null;
        DataGridViewRow conflictRow = null;
        ConflictWrapper theConflict = null;
        DataGridViewComboBoxCell resolutionCbx = null;
        IEnumerator resolutionsEnumerator = null;
        object resolutionObject = null;
        ResolutionWrapper resolution = null;

        theStrip = (ContextMenuStrip)sender;
        me = (MouseEventArgs)e;

        Point p = me.Location;

        theItem = theStrip.GetItemAt(p);
        if (theItem != null)
        {
            resolutionName = theItem.Text;

            rowEnumerator = ((IEnumerable)conflictsGridView.Rows).GetEnumerator();
            try
            {
                while (rowEnumerator.MoveNext())
                {
                    conflictRow = (DataGridViewRow)rowEnumerator.Current;
                    theConflict = (ConflictWrapper)conflictRow.Tag;

                    resolutionCbx = (DataGridViewComboBoxCell)conflictRow.Cells[ActionColumn.Index];

                    resolutionsEnumerator = resolutionCbx.Items.GetEnumerator();
                    try
                    {
                        while (resolutionsEnumerator.MoveNext())
                        {
                            resolutionObject = resolutionsEnumerator.Current;
                            resolution = resolutionObject as ResolutionWrapper;
                            if (resolutionName.Equals(resolution.Resolution))
                            {
                                resolutionCbx.Value = resolution;
                                break;
                            }
                        }
                    }
                    finally
                    {
                        IDisposable disp2 = resolutionsEnumerator as IDisposable;
                        if (disp2 != null)
                        {
                            disp2.Dispose();
                        }
                    }
                }
            }
            finally
            {
                IDisposable disp = rowEnumerator as IDisposable;
                if (disp != null)
                {
                    disp.Dispose();
                }
            }
        }
    }

    private void InitializeComponent()
    {
        this.topPanel = new Panel();
        this.conflictsSummary = new Label();
        this.bottomPanel = new Panel();
        this.closeButton = new Button();
        this.centerPanel = new Panel();
        this.infoSplit = new SplitContainer();
        this.conflictsGridView = new DataGridView();
        this.resolutionsButton = new CSplitButton();
        this.conflictDescriptionGroupBox = new GroupBox();
        this.conflictDescription = new TextBox();
        this.ObjectColumn = new DataGridViewTextBoxColumn();
        this.DescriptionColumn = new DataGridViewTextBoxColumn();
        this.ActionColumn = new DataGridViewComboBoxColumn();
        this.topPanel.SuspendLayout();
        this.bottomPanel.SuspendLayout();
        this.centerPanel.SuspendLayout();
        this.infoSplit.Panel1.SuspendLayout();
        this.infoSplit.Panel2.SuspendLayout();
        this.infoSplit.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.conflictsGridView)).BeginInit();
        this.conflictDescriptionGroupBox.SuspendLayout();
        this.SuspendLayout();
        // topPanel
        this.topPanel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                    | AnchorStyles.Right)));
        this.topPanel.Controls.Add(this.resolutionsButton);
        this.topPanel.Controls.Add(this.conflictsSummary);
        this.topPanel.Location = new Point(2, 1);
        this.topPanel.Name = "topPanel";
        this.topPanel.Size = new Size(601, 32);
        this.topPanel.TabIndex = 0;
        // conflictsSummary
        this.conflictsSummary.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
                    | AnchorStyles.Right)));
        this.conflictsSummary.AutoEllipsis = true;
        this.conflictsSummary.Location = new Point(3, 12);
        this.conflictsSummary.Name = "conflictsSummary";
        this.conflictsSummary.Size = new Size(514, 17);
        this.conflictsSummary.TabIndex = 0;
        // bottomPanel
        this.bottomPanel.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
                    | AnchorStyles.Right)));
        this.bottomPanel.Controls.Add(this.closeButton);
        this.bottomPanel.Location = new Point(2, 257);
        this.bottomPanel.Name = "bottomPanel";
        this.bottomPanel.Size = new Size(601, 38);
        this.bottomPanel.TabIndex = 1;
        // closeButton
        this.closeButton.Anchor = AnchorStyles.None;
        this.closeButton.DialogResult = DialogResult.OK;
        this.closeButton.Location = new Point(262, 5);
        this.closeButton.Name = "closeButton";
        this.closeButton.Size = new Size(76, 27);
        this.closeButton.TabIndex = 0;
        this.closeButton.Text = "&OK";
        this.closeButton.UseVisualStyleBackColor = true;
        // centerPanel
        this.centerPanel.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                    | AnchorStyles.Left)
                    | AnchorStyles.Right)));
        this.centerPanel.Controls.Add(this.infoSplit);
        this.centerPanel.Location = new Point(2, 33);
        this.centerPanel.Name = "centerPanel";
        this.centerPanel.Size = new Size(601, 224);
        this.centerPanel.TabIndex = 2;
        // infoSplit
        this.infoSplit.Dock = DockStyle.Fill;
        this.infoSplit.Location = new Point(0, 0);
        this.infoSplit.Name = "infoSplit";
        this.infoSplit.Orientation = Orientation.Horizontal;
        // infoSplit.Panel1
        this.infoSplit.Panel1.Controls.Add(this.conflictsGridView);
        // infoSplit.Panel2
        this.infoSplit.Panel2.Controls.Add(this.conflictDescriptionGroupBox);
        this.infoSplit.Size = new Size(601, 224);
        this.infoSplit.SplitterDistance = 171;
        this.infoSplit.TabIndex = 0;
        // conflictsGridView
        this.conflictsGridView.AllowUserToAddRows = false;
        this.conflictsGridView.AllowUserToDeleteRows = false;
        this.conflictsGridView.AutoGenerateColumns = false;
        this.conflictsGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        this.conflictsGridView.BackgroundColor = SystemColors.Control;
        this.conflictsGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.conflictsGridView.Columns.AddRange(new DataGridViewColumn[] {
                this.ObjectColumn,
                this.DescriptionColumn,
                this.ActionColumn});
        this.conflictsGridView.Dock = DockStyle.Fill;
        this.conflictsGridView.EditMode = DataGridViewEditMode.EditOnEnter;
        this.conflictsGridView.Location = new Point(0, 0);
        this.conflictsGridView.MultiSelect = false;
        this.conflictsGridView.Name = "conflictsGridView";
        this.conflictsGridView.RowHeadersVisible = false;
        this.conflictsGridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        this.conflictsGridView.RowTemplate.Height = 24;
        this.conflictsGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        this.conflictsGridView.Size = new Size(601, 171);
        this.conflictsGridView.TabIndex = 0;
        this.conflictsGridView.CellValueChanged += new DataGridViewCellEventHandler(this.OnCellValueChanged);
        this.conflictsGridView.RowEnter += new DataGridViewCellEventHandler(this.OnConflictEnter);
        this.conflictsGridView.CurrentCellDirtyStateChanged += new EventHandler(this.OnCurrentCellDirtyStateChanged);
        // ObjectColumn
        this.ObjectColumn.FillWeight = 20.0F;
        this.ObjectColumn.HeaderText = "Object";
        this.ObjectColumn.Name = "ObjectColumn";
        this.ObjectColumn.ReadOnly = true;
        // DescriptionColumn
        this.DescriptionColumn.FillWeight = 60.0F;
        this.DescriptionColumn.HeaderText = "Description";
        this.DescriptionColumn.Name = "DescriptionColumn";
        this.DescriptionColumn.ReadOnly = true;
        // ActionColumn
        this.ActionColumn.FillWeight = 20.0F;
        this.ActionColumn.HeaderText = "Action";
        this.ActionColumn.Name = "ActionColumn";
        // conflictDescriptionGroupBox
        this.conflictDescriptionGroupBox.Controls.Add(this.conflictDescription);
        this.conflictDescriptionGroupBox.Dock = DockStyle.Fill;
        this.conflictDescriptionGroupBox.Location = new Point(0, 0);
        this.conflictDescriptionGroupBox.Name = "conflictDescriptionGroupBox";
        this.conflictDescriptionGroupBox.Size = new Size(601, 49);
        this.conflictDescriptionGroupBox.TabIndex = 0;
        this.conflictDescriptionGroupBox.TabStop = false;
        this.conflictDescriptionGroupBox.Text = "Selected Conflict Description";
        // conflictDescription
        this.conflictDescription.BorderStyle = BorderStyle.None;
        this.conflictDescription.Dock = DockStyle.Fill;
        this.conflictDescription.Location = new Point(3, 18);
        this.conflictDescription.Multiline = true;
        this.conflictDescription.Name = "conflictDescription";
        this.conflictDescription.ReadOnly = true;
        this.conflictDescription.Size = new Size(595, 28);
        this.conflictDescription.TabIndex = 0;
        // resolutionsButton
        this.resolutionsButton.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
        this.resolutionsButton.Name = "resolutionsButton";
        this.resolutionsButton.Size = new Size(75, 27);
        this.resolutionsButton.AutoSize = true;
        this.resolutionsButton.Location = new Point(598 - this.resolutionsButton.Width, 4);
        this.resolutionsButton.TabIndex = 1;
        this.resolutionsButton.Text = "Set &All";

        this.resolutionsButton.UseVisualStyleBackColor = true;
        // CMultiConflictsForm
        this.AcceptButton = this.closeButton;
        this.AutoScaleDimensions = new SizeF(8F, 16F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(602, 296);
        this.Controls.Add(this.centerPanel);
        this.Controls.Add(this.bottomPanel);
        this.Controls.Add(this.topPanel);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "CMultiConflictsForm";
        this.ShowIcon = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = "Conflicts";
        this.topPanel.ResumeLayout(false);
        this.bottomPanel.ResumeLayout(false);
        this.centerPanel.ResumeLayout(false);
        this.infoSplit.Panel1.ResumeLayout(false);
        this.infoSplit.Panel2.ResumeLayout(false);
        this.infoSplit.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.conflictsGridView)).EndInit();
        this.conflictDescriptionGroupBox.ResumeLayout(false);
        this.conflictDescriptionGroupBox.PerformLayout();
        this.ResumeLayout(false);
    }
}
}
internal class WindowWrapper : IWin32Window
{
public unsafe WindowWrapper(HWND__ *handle)
{
    IntPtr local = (IntPtr)(void*)handle;
    m_hWnd = local;
}

public virtual IntPtr Handle
{
    get
    {
        return m_hWnd;
    }
}

private IntPtr m_hWnd;
}
[System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "3.0.0.0"), System.ServiceModel.ServiceContract(Namespace="obvitec.mathcadservices", ConfigurationName="IMathcadAppService", SessionMode=System.ServiceModel.SessionMode.Required, CallbackContract=typeof(IMathcadAppServiceCallback))]
public interface IMathcadAppService
{
[System.ServiceModel.OperationContract(Action="obvitec.mathcadservices/IMathcadAppService/Connect", ReplyAction="obvitec.mathcadservices/IMathcadAppService/ConnectResponse")]
MCErrorStatus Connect(ref System.Guid retId, MCServerInfo serverInfo, MCAuthoringAppInfo appInfo, MCUserInfo userInfo, System.Guid sessionId);
[System.ServiceModel.OperationContract(Action="obvitec.mathcadservices/IMathcadAppService/Disconnect", ReplyAction="obvitec.mathcadservices/IMathcadAppService/DisconnectResponse")]
MCErrorStatus Disconnect();
[System.ServiceModel.OperationContract(Action="obvitec.mathcadservices/IMathcadAppService/GetAutoNumber", ReplyAction="obvitec.mathcadservices/IMathcadAppService/GetAutoNumberResponse")]
MCErrorStatus GetAutoNumber(ref string number);
[System.ServiceModel.OperationContract(Action="obvitec.mathcadservices/IMathcadAppService/OpenForRead", ReplyAction="obvitec.mathcadservices/IMathcadAppService/OpenForReadResponse")]
MCErrorStatus OpenForRead(ref string cachePath, string path, MCContentType contentType);
[System.ServiceModel.OperationContract(Action="obvitec.mathcadservices/IMathcadAppService/OpenForWrite", ReplyAction="obvitec.mathcadservices/IMathcadAppService/OpenForWriteResponse")]
MCErrorStatus OpenForWrite(ref string destPath, string modelToSave, MCContentType contentType);
[System.ServiceModel.OperationContract(Action="obvitec.mathcadservices/IMathcadAppService/GetItemInfo", ReplyAction="obvitec.mathcadservices/IMathcadAppService/GetItemInfoResponse")]
MCErrorStatus GetItemInfo(ref MCItemInfo info, string url);
[System.ServiceModel.OperationContract(Action="obvitec.mathcadservices/IMathcadAppService/GetItemDependency", ReplyAction="obvitec.mathcadservices/IMathcadAppService/GetItemDependencyResponse")]
MCErrorStatus GetItemDependency(ref MCItemInfo item, ref MCItemInfo[] depList, string path);
[System.ServiceModel.OperationContract(Action="obvitec.mathcadservices/IMathcadAppService/GetFolderItems", ReplyAction="obvitec.mathcadservices/IMathcadAppService/GetFolderItemsResponse")]
MCErrorStatus GetFolderItems(ref MCItemInfo[] outItems, string path);
[System.ServiceModel.OperationContract(Action="obvitec.mathcadservices/IMathcadAppService/LibrarySearch", ReplyAction="obvitec.mathcadservices/IMathcadAppService/LibrarySearchResponse")]
MCErrorStatus LibrarySearch(ref MCItemInfo appItem, string name);
[System.ServiceModel.OperationContract(Action="obvitec.mathcadservices/IMathcadAppService/ModelClosed", ReplyAction="obvitec.mathcadservices/IMathcadAppService/ModelClosedResponse")]
MCErrorStatus ModelClosed(MCItemInfo[] appItems);
[System.ServiceModel.OperationContract(Action="obvitec.mathcadservices/IMathcadAppService/LockItems", ReplyAction="obvitec.mathcadservices/IMathcadAppService/LockItemsResponse")]
MCErrorStatus LockItems(ref MCItemInfo[] outItems, MCItemInfo[] appItems, MCTypeOfLock action);
[System.ServiceModel.OperationContract(Action="obvitec.mathcadservices/IMathcadAppService/UnlockItems", ReplyAction="obvitec.mathcadservices/IMathcadAppService/UnlockItemsResponse")]
MCErrorStatus UnlockItems(ref MCItemInfo[] outItems, MCItemInfo[] appItems, MCTypeOfLock action);
[System.ServiceModel.OperationContract(Action="obvitec.mathcadservices/IMathcadAppService/ReserveNames", ReplyAction="obvitec.mathcadservices/IMathcadAppService/ReserveNamesResponse")]
MCErrorStatus ReserveNames(ref MCItemInfo[] outItems, string[] names);
[System.ServiceModel.OperationContract(Action="obvitec.mathcadservices/IMathcadAppService/UnreserveNames", ReplyAction="obvitec.mathcadservices/IMathcadAppService/UnreserveNamesResponse")]
MCErrorStatus UnreserveNames(ref MCItemInfo[] outItems, string[] names);
[System.ServiceModel.OperationContract(Action="obvitec.mathcadservices/IMathcadAppService/GetItemsStatus", ReplyAction="obvitec.mathcadservices/IMathcadAppService/GetItemsStatusResponse")]
MCErrorStatus GetItemsStatus(ref MCItemInfo[] outItems, MCItemInfo[] appItems, MCTypeOfStatus action);
[System.ServiceModel.OperationContract(Action="obvitec.mathcadservices/IMathcadAppService/SaveItemDependency", ReplyAction="obvitec.mathcadservices/IMathcadAppService/SaveItemDependencyResponse")]
MCErrorStatus SaveItemDependency(MCItemInfo model, MCItemInfo[] depList);
[System.ServiceModel.OperationContract(Action="obvitec.mathcadservices/IMathcadAppService/SaveModel", ReplyAction="obvitec.mathcadservices/IMathcadAppService/SaveModelResponse")]
MCErrorStatus SaveModel();
[System.ServiceModel.OperationContract(Action="obvitec.mathcadservices/IMathcadAppService/SetAssociation", ReplyAction="obvitec.mathcadservices/IMathcadAppService/SetAssociationResponse")]
MCErrorStatus SetAssociation(string childItem, string parentModel);
[System.ServiceModel.OperationContract(Action="obvitec.mathcadservices/IMathcadAppService/SetTransactionContext", ReplyAction="obvitec.mathcadservices/IMathcadAppService/SetTransactionContextResponse")]
MCErrorStatus SetTransactionContext(string path);
[System.ServiceModel.OperationContract(Action="obvitec.mathcadservices/IMathcadAppService/IsInTransaction", ReplyAction="obvitec.mathcadservices/IMathcadAppService/IsInTransactionResponse")]
MCErrorStatus IsInTransaction(ref bool InTrxn, MCTransactionTypes type);
[System.ServiceModel.OperationContract(Action="obvitec.mathcadservices/IMathcadAppService/OpenTransaction", ReplyAction="obvitec.mathcadservices/IMathcadAppService/OpenTransactionResponse")]
MCErrorStatus OpenTransaction(MCTransactionTypes txnType);
[System.ServiceModel.OperationContract(Action="obvitec.mathcadservices/IMathcadAppService/CommitTransaction", ReplyAction="obvitec.mathcadservices/IMathcadAppService/CommitTransactionResponse")]
MCErrorStatus CommitTransaction();
[System.ServiceModel.OperationContract(Action="obvitec.mathcadservices/IMathcadAppService/AbortTransaction", ReplyAction="obvitec.mathcadservices/IMathcadAppService/AbortTransactionResponse")]
MCErrorStatus AbortTransaction();
[System.ServiceModel.OperationContract(Action="obvitec.mathcadservices/IMathcadAppService/TestTransaction", ReplyAction="obvitec.mathcadservices/IMathcadAppService/TestTransactionResponse")]
MCErrorStatus TestTransaction();
[System.ServiceModel.OperationContract(Action="obvitec.mathcadservices/IMathcadAppService/GetSynchronizationPolicy", ReplyAction="obvitec.mathcadservices/IMathcadAppService/GetSynchronizationPolicyResponse")]
MCErrorStatus GetSynchronizationPolicy(ref bool isOnDemand);
[System.ServiceModel.OperationContract(Action="obvitec.mathcadservices/IMathcadAppService/SetSynchronizationPolicy", ReplyAction="obvitec.mathcadservices/IMathcadAppService/SetSynchronizationPolicyResponse")]
MCErrorStatus SetSynchronizationPolicy(bool isOnDemand);
[System.ServiceModel.OperationContract(Action="obvitec.mathcadservices/IMathcadAppService/SynchronizeContent", ReplyAction="obvitec.mathcadservices/IMathcadAppService/SynchronizeContentResponse")]
MCErrorStatus SynchronizeContent();
}
[System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "3.0.0.0")]
public interface IMathcadAppServiceCallback
    {
        [System.ServiceModel.OperationContract(IsOneWay=true, Action="obvitec.mathcadservices/IMathcadAppService/ModelsModifiedOnServer")]
        void ModelsModifiedOnServer(MCItemInfo[] mcItems, MCNotificationReason reason);
    }
namespace mcdwppaddon
{
internal class ResolutionWrapper
{
private string m_refstrResolution;
private string m_refstrLabel;

public ResolutionWrapper(string refstrResolution)
{
    m_refstrResolution = refstrResolution;

    m_refstrLabel = m_refstrResolution.Replace("&", "");
}

public string Resolution
{
    get
    {
        return m_refstrResolution;
    }
}

public string Label
{
    get
    {
        return m_refstrLabel;
    }
}
}
}
namespace mcdwppaddon
{
internal class ConflictWrapper
{
private unsafe CConflict* m_pConflict;
private string m_refstrObject;
private string m_refstrDescription;
private IList<ResolutionWrapper> m_refResolutions;

public unsafe CConflict *Conflict
{
    get 
    { 
        return m_pConflict; 
    }
}

public string Object
{
    get 
    { 
        return m_refstrObject; 
    }
}

public string Description
{
    get 
    { 
        return m_refstrDescription;
    }
}

public IList<ResolutionWrapper> Resolutions
{
    get 
    { 
        return m_refResolutions;
    }
}
}
}
