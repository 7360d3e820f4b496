/*
 * Lets the user pick a source data file and an import system, and manage import systems through a
 * tree and a drop-down menu. Root nodes of the tree are the controller's export plugins and their
 * children are the import systems, each tagged with its ImportSystemMetaData. Every menu action
 * delegates the actual work to ImportConfigurationController, then rebuilds or extends the tree
 * and re-selects the affected node. Selecting a node tells the controller which system is current,
 * and the menu items are then switched on or off by fixed index. Files dropped on the view are
 * imported as systems or as source data, and dragging a system node out of the tree hands over a
 * temporary XML copy of it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AkteImporter.Data;
using AkteImporter.Data.AkteDB;
using AkteImporter.Data.ImportSystems;
using AkteImporter.Plugins.Base;
using AkteImporter.UI.Base;
using AkteImporter.UI.Forms;
using AkteImporter.UI.Forms.Controller;
using DevExpress.LookAndFeel.Helpers;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace AkteImporter.UI.Pages.ImportConfigurationUI
{
    public partial class ImportConfigurationView : UI.Base.View
    {
        #region Properties

        /// <summary>
        /// Set to false in the constructor; nothing else in this class assigns or reads it.
        /// </summary>
        public bool IsValidated { set; get; }

        #endregion


        #region Private properties

        /// <summary>
        /// Cast with "as", so it is null when the base Controller is of another type; the methods
        /// below dereference it without a check.
        /// </summary>
        private ImportConfigurationController _Controller => Controller as ImportConfigurationController;
        
        #endregion

        /// <summary>
        /// Initial constructor
        /// </summary>
        public ImportConfigurationView( ImportConfigurationController controller ) : base( controller )
        {
            // The designer controls must exist before the menu is attached and the tree is filled.
            InitializeComponent();
            ddbtnManageImportSystems.DropDownControl = CreatePopupMenu();
            // Plugin nodes have to be added first, because AddAllImportSystems only attaches
            // systems under an existing plugin node.
            AddPluginNodes();
            AddAllImportSystems();
            // Index 0 (open icon) is the select image set on plugin nodes in AddPluginNodes; index
            // 1 (fill icon) matches the image index given to systems that are in the database.
            var imageList = new ImageList();
            imageList.Images.Add(
                DevExpress.Images.ImageResourceCache.Default.GetImage( "images/actions/open_16x16.png") );
            imageList.Images.Add(
                DevExpress.Images.ImageResourceCache.Default.GetImage( "images/actions/fill_16x16.png") );
            treeListImportSystems.SelectImageList = imageList;
            IsValidated = false;
        }

        /// <summary>
        /// The order of the items is load-bearing: EnableDropDownButton, DisableDropDownButton and
        /// ToggleMenuState address them by position (0 new, 1 copy, 2 rename, 3 delete, 4 add to
        /// DB, 5 remove from DB, 6 import, 7 export), so inserting or reordering an item shifts
        /// every one of those indices.
        /// </summary>
        private DXPopupMenu CreatePopupMenu()
        {
            var dxMenu = new DXPopupMenu();
            dxMenu.Items.Add(new DXMenuItem("Neues Importsystem erstellen...", ddbtnManageImportSystems_NewSystem_Click));
            dxMenu.Items.Add(new DXMenuItem("Importsystem kopieren...", ddbtnManageImportSystems_CopySystem_Click));
            dxMenu.Items.Add(new DXMenuItem("Umbenennen...", ddbtnManageImportSystems_RenameSystem_Click));
            dxMenu.Items.Add(new DXMenuItem("Löschen",ddbtnManageImportSystems_DeleteSystem_Click));
            dxMenu.Items.Add(new DXMenuItem("Importsystem bereitstellen...", ddbtnManageImportSystems_AddToDataBase_Click));
            dxMenu.Items.Add(new DXMenuItem("Importsystem nicht mehr bereitstellen", ddbtnManageImportSystems_RemoveFromDataBase_Click));
            dxMenu.Items.Add(new DXMenuItem("Importsystem importieren...", ddbtnManageImportSystems_ImportImportSystem_Click));
            dxMenu.Items.Add(new DXMenuItem("Importsystem exportieren...", ddbtnManageImportSystems_ExportImportSystem_Click));

            return dxMenu;
        }

        /// <summary>
        /// Walks exactly two levels, plugin nodes and their direct children, and collects the names
        /// of children tagged with ImportSystemMetaData; plugin nodes themselves are skipped
        /// because their tag is a PluginInfoAttribute.
        /// </summary>
        private List<string> GetImportSystemNames()
        {
            List<string> result = new List<string>();
            foreach ( TreeListNode treeListNode in treeListImportSystems.Nodes )
            {
                foreach ( TreeListNode listNode in treeListNode.Nodes )
                {
                    if (listNode.Tag is ImportSystemMetaData metaData)
                    {
                        result.Add( metaData.Name );
                    }
                }
            }

            return result;
        }

        private void ddbtnManageImportSystems_ShowPath( object sender, EventArgs e )
        {
            MessageBox.Show(_Controller.SelectedImportSystemMetaData.FileName);
        }

        private ContextMenu CreateContextMenu()
        {
            ContextMenu contextMenu = new ContextMenu
            {
                MenuItems =
                {
                    {"Neues Importsystem erstellen...", ddbtnManageImportSystems_NewSystem_Click},
                    {"Importsystem kopieren...", ddbtnManageImportSystems_CopySystem_Click },
                    {"Umbenennen...", ddbtnManageImportSystems_RenameSystem_Click},
                    {"Löschen",ddbtnManageImportSystems_DeleteSystem_Click},
                    {"Importsystem bereitstellen...",ddbtnManageImportSystems_AddToDataBase_Click},
                    {"Importsystem nicht mehr bereitstellen",ddbtnManageImportSystems_ImportImportSystem_Click},
                    {"Importsystem exportieren...", ddbtnManageImportSystems_ExportImportSystem_Click}
                }
            };

            return contextMenu;
        }

        /// <summary>
        /// Clears the tree and adds one root node per available export plugin, storing the plugin
        /// attribute as the node tag, so any import system nodes are lost and must be added again
        /// afterwards.
        /// </summary>
        private void AddPluginNodes()
        {
            treeListImportSystems.BeginUnboundLoad();
            treeListImportSystems.ClearNodes();
            foreach ( PluginInfoAttribute plugin in _Controller.AvailableExportPlugins  )
            {
                treeListImportSystems.AppendNode( new object[] { plugin.PluginTitle }, null, plugin );
            }

            // Only root nodes exist at this point, so every node gets select image 0.
            foreach ( TreeListNode node in treeListImportSystems.Nodes )
            {
                node.SelectImageIndex = 0;
            }
            treeListImportSystems.EndUnboundLoad();
        }

        /// <summary>
        /// Adds every import system known to the controller; a system whose plugin has no matching
        /// root node is silently left out of the tree.
        /// </summary>
        private void AddAllImportSystems()
        {
            foreach ( ImportSystemMetaData importSystemMetaData in _Controller.ImportSystems )
            {
                AddImportSystemToPluginNode( importSystemMetaData );
            }
        }

        /// <summary>
        /// Rebuilds the whole tree from the controller's current state, so IsInDb images, names and
        /// tags are refreshed after changes; focus and selection are lost and callers that need
        /// them call SelectNode afterwards.
        /// </summary>
        private void RefreshNodes()
        {
            treeListImportSystems.ClearNodes();
            AddPluginNodes();
            AddAllImportSystems();
        }

        /// <summary>
        /// Finds the plugin root node with the same PluginName and PluginVersion as the system's
        /// plugin and appends the system under it; if two root nodes matched, the system would be
        /// appended under each.
        /// </summary>
        private void AddImportSystemToPluginNode(ImportSystemMetaData importSystemMetaData)
        {
            PluginInfoAttribute pluginInfoAttribute = importSystemMetaData.ExportPlugin;

            treeListImportSystems.BeginUnboundLoad();
            foreach ( TreeListNode node in treeListImportSystems.Nodes )
            {
                if ( node.Tag is PluginInfoAttribute )
                {
                    PluginInfoAttribute attribute = node.Tag as PluginInfoAttribute;

                    if ( attribute != null
                         && attribute.PluginName == pluginInfoAttribute.PluginName
                         && attribute.PluginVersion == pluginInfoAttribute.PluginVersion
                    )
                    {
                        // The image indices passed to AppendNode differ by database state: 1 for
                        // systems in the database, 2 for the rest.
                        if ( importSystemMetaData.IsInDb)
                        {
                            treeListImportSystems.AppendNode( new object[] { importSystemMetaData.Name },
                                                              node.Id, 1, 1, 1 );
                        }
                        else
                        {
                            treeListImportSystems.AppendNode( new object[] { importSystemMetaData.Name },
                                                              node.Id, 2, 2, 2 );
                        }
                        
                        // AppendNode adds the new node as the last child, so LastNode is the node
                        // just created and receives the metadata as its tag, which the selection
                        // and drag code rely on.
                        node.LastNode.Tag = importSystemMetaData;
                        node.ExpandAll();

                    }
                }

            }
            treeListImportSystems.EndUnboundLoad();
        }

        private void DeleteImportSystemNode(ImportSystem system )
        {
            treeListImportSystems.BeginUnboundLoad();
            treeListImportSystems.BeginUpdate();
            TreeListNode nodeToBeDeleted = null;
            foreach (TreeListNode node in treeListImportSystems.Nodes)
            {
                foreach (TreeListNode importSystemNode in node.Nodes)
                {
                    if ( importSystemNode.Tag as ImportSystem == system )
                    {
                        nodeToBeDeleted = importSystemNode;
                        break;
                    }
                }

                node.Nodes.Remove( nodeToBeDeleted );
            }
            treeListImportSystems.EndUpdate();
            treeListImportSystems.EndUnboundLoad();
        }

        /// <summary>
        /// Matches by FileName rather than by object identity, so a metadata instance that differs
        /// from the node's tag still finds its node after RefreshNodes; break leaves only the inner
        /// loop, so the outer loop still visits the remaining plugin nodes.
        /// </summary>
        private void SelectNode(ImportSystemMetaData system)
        {
            treeListImportSystems.Selection.Clear();

            foreach (TreeListNode node in treeListImportSystems.Nodes)
            {
                foreach ( TreeListNode importSystemNode in node.Nodes )
                {
                    if ( importSystemNode.Tag is ImportSystemMetaData metaData )
                    {
                        if ( metaData.FileName == system.FileName)
                        {
                            treeListImportSystems.Selection.Add(importSystemNode);
                            treeListImportSystems.FocusedNode = importSystemNode;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Aborts if the controller's unsaved-changes warning returns false.
        /// </summary>
        private void ddbtnManageImportSystems_NewSystem_Click(object sender, EventArgs e)
        {
            if (!_Controller.ImportSystemNotSavedWarning())
            {
                return;
            }
            CreateImportSystemForm frm = new CreateImportSystemForm(_Controller.AvailableExportPlugins);

            bool nameIsFree;
            // Shows the same form again as long as the entered name already exists; Cancel leaves
            // nameIsFree true and ends the loop without creating anything.
            do
            {
                nameIsFree = true;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    if (_Controller.CheckImportSystemNameExists(frm.ImportSystemName))
                    {
                        XtraMessageBox.Show(new ControlUserLookAndFeel(this)
                                            {
                                                SkinName = "Visual Studio 2013 Light",
                                                UseDefaultLookAndFeel = false
                                            },
                                            string.Format(
                                                "Es existiert bereits ein ImportSystem mit dem Namen {0}.\r\n" +
                                                "Bitte vergeben Sie einen anderen Namen!",
                                                frm.ImportSystemName),
                                            "ImportSystem bereits vorhanden",
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Information );
                        nameIsFree = false;
                    }
                    else
                    {
                        // The new system is added to the tree, selected there and made the
                        // controller's current system, in that order.
                        var importSystemMetaData = _Controller.CreateImportSystem(frm.ImportSystemName,
                                                                                 frm.SelectedExportFormat,
                                                                                 frm.ImportSystemDescription);

                        AddImportSystemToPluginNode( importSystemMetaData );
                        SelectNode( importSystemMetaData );
                        _Controller.SelectImportSystem(importSystemMetaData);
                    }
                }
            } while (!nameIsFree);
            
            frm.Dispose();
        }

        /// <summary>
        /// Copies the controller's selected import system under a new name and description, with
        /// the same re-prompt loop as creating a new system; unlike creation, it selects the copy
        /// in the tree without calling SelectImportSystem itself.
        /// </summary>
        private void ddbtnManageImportSystems_CopySystem_Click(object sender, EventArgs e)
        {
            if ( !_Controller.ImportSystemNotSavedWarning() )
            {
                return;
            }

            CopyImportSystemForm frm = new CopyImportSystemForm(_Controller.SelectedImportSystem);
            bool nameIsFree;
            do
            {
                nameIsFree = true;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    if (_Controller.CheckImportSystemNameExists(frm.ImportSystemName))
                    {
                        XtraMessageBox.Show(new ControlUserLookAndFeel(this)
                                            {
                                                SkinName = "Visual Studio 2013 Light",
                                                UseDefaultLookAndFeel = false
                                            },
                                            $"Es existiert bereits ein ImportSystem mit dem Namen {frm.ImportSystemName}.\r\n" +
                                            "Bitte vergeben Sie einen anderen Namen!",
                                            "ImportSystem bereits vorhanden",
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Information );
                        nameIsFree = false;
                    }
                    else
                    {
                        var importSystemMetaData = _Controller.CopyImportSystem(_Controller.SelectedImportSystem,
                                                                                frm.ImportSystemName,
                                                                                frm.ImportSystemDescription);
                        AddImportSystemToPluginNode( importSystemMetaData );
                        SelectNode( importSystemMetaData );
                    }
                }
            } while ( !nameIsFree );

            frm.Dispose();
        }

        /// <summary>
        /// Renames the selected system, asking again while the new name is taken; no
        /// unsaved-changes warning is shown first.
        /// </summary>
        private void ddbtnManageImportSystems_RenameSystem_Click(object sender, EventArgs e)
        {
            string oldSystemName = _Controller.SelectedImportSystem.Name;

            RenameImportSystemForm frm = new RenameImportSystemForm(oldSystemName);
            
            bool nameIsFree;
            do
            {
                nameIsFree = true;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    if (_Controller.CheckImportSystemNameExists(frm.NewName))
                    {
                        XtraMessageBox.Show(new ControlUserLookAndFeel(this)
                                            {
                                                SkinName = "Visual Studio 2013 Light",
                                                UseDefaultLookAndFeel = false
                                            },
                                            $"Es existiert bereits ein ImportSystem mit dem Namen {frm.NewName}.\r\n" +
                                            "Bitte vergeben Sie einen anderen Namen!",
                                            "ImportSystem bereits vorhanden",
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Information );
                        nameIsFree = false;
                    }
                    else
                    {
                        _Controller.RenameImportSystem(_Controller.SelectedImportSystem, frm.NewName);
                        // The tree is rebuilt after the rename so the node shows the new name, and
                        // the selection is restored by file name from the controller's metadata.
                        RefreshNodes();
                        SelectNode( _Controller.SelectedImportSystemMetaData );
                    }
                }
            } while (!nameIsFree);

            frm.Dispose();
        }

        /// <summary>
        /// Deletes the selected system's file through the controller only after a Yes answer, then
        /// rebuilds the tree; any other answer does nothing.
        /// </summary>
        private void ddbtnManageImportSystems_DeleteSystem_Click(object sender, EventArgs e)
        {
            if (XtraMessageBox.Show(new ControlUserLookAndFeel(this)
                                    {
                                        SkinName = "Visual Studio 2013 Light",
                                        UseDefaultLookAndFeel = false
                                    },
                                    "Möchten Sie das ImportSystem wirklich löschen ?",
                                    "Löschen bestätigen",
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question) == DialogResult.Yes)
            {
                _Controller.DeleteImportSystem(_Controller.SelectedImportSystemMetaDataPath);
                RefreshNodes();
            }
        }

        /// <summary>
        /// Builds a database info object from the selected metadata and lets the dialog edit it
        /// through its own controller; the dialog is disposed before the result is checked, and
        /// only OK writes to the database.
        /// </summary>
        private void ddbtnManageImportSystems_AddToDataBase_Click(object sender, EventArgs e)
        {
            ImportSystemDbInfo importSystemDbInfo = new ImportSystemDbInfo(_Controller.SelectedImportSystemMetaData);
            AddImportSystemToDbForm addImportSystemToDbForm =
                new AddImportSystemToDbForm(new ImportSystemDbInfoController( importSystemDbInfo),_Controller);

            DialogResult dres = addImportSystemToDbForm.ShowDialog();
            addImportSystemToDbForm.Dispose();

            if (dres == DialogResult.OK)
            {
                _Controller.AddToDb( importSystemDbInfo );
                // Rebuilding the tree picks up the changed IsInDb state and therefore the changed
                // node image.
                RefreshNodes(); 
                XtraMessageBox.Show( LookAndFeel, 
                                     "ImportSystem wurde erfolgreich der Datenbank hinzugefügt!",
                                     "Importsystem bereitstellen" );
            }
            else
            {
                XtraMessageBox.Show( LookAndFeel, 
                                     "Die Aktion wurde abgebrochen.",
                                     "Importsystem bereitstellen" );

            }
        }

        /// <summary>
        /// Refreshes and reports success only when RemoveFromDb returns true; on false nothing is
        /// shown here.
        /// </summary>
        private void ddbtnManageImportSystems_RemoveFromDataBase_Click(object sender, EventArgs e)
        {
            if (_Controller.RemoveFromDb(_Controller.SelectedImportSystem.DbId))
            {
                RefreshNodes();
                XtraMessageBox.Show(LookAndFeel,
                                    "ImportSystem wurde erfolgreich aus der Datenbank entfernt!",
                                    "Erfolg");
            }
        }

        /// <summary>
        /// Imports a system from an XML file chosen by the user; the imported system is checked
        /// against the names already in the tree before its node is added.
        /// </summary>
        private void ddbtnManageImportSystems_ImportImportSystem_Click(object sender, EventArgs e)
        {
            if ( !_Controller.ImportSystemNotSavedWarning() )
            {
                return;
            }

            OpenFileDialog fileDialog = new OpenFileDialog
            {
                Filter = "XML-Dateien (*.xml)|*.xml",
            };

            if ( fileDialog.ShowDialog() == DialogResult.OK )
            {
                var importSystemMetaData = _Controller.ImportImportSystem( fileDialog.FileName, null );

                // On a name clash the just-imported file is deleted and the user is asked for a
                // new name, then the import is repeated with it; e.g. importing a system named X
                // while X exists leads to delete, prompt, re-import as Y, and the loop ends once Y
                // is not in the tree.
                while ( GetImportSystemNames().Contains( importSystemMetaData.Name ) )
                {
                    _Controller.DeleteImportSystem( importSystemMetaData.FileName );

                    using ( var renameForm = new RenameImportedImportSystemDialog( GetImportSystemNames() ) )
                    {
                        renameForm.SetOldName( importSystemMetaData.Name );

                        if ( renameForm.ShowDialog() == DialogResult.OK )
                        {
                            importSystemMetaData = _Controller.ImportImportSystem( fileDialog.FileName, renameForm.ImportSystemNewName );
                            fileDialog.FileName = importSystemMetaData.FileName;
                        }
                        else
                        {
                            // Cancelling the rename leaves without adding a node, and the clashing
                            // import has already been deleted.
                            return;
                        }
                    }
                }

                AddImportSystemToPluginNode( importSystemMetaData );
            }
        }

        /// <summary>
        /// Offers "ImportSystem_" plus the system name as file name; with AddExtension and
        /// DefaultExt a system named Kunden is saved as ImportSystem_Kunden.xml unless the user
        /// changes it.
        /// </summary>
        void ddbtnManageImportSystems_ExportImportSystem_Click( object sender, EventArgs e )
        {
            var saveDialog = new SaveFileDialog
            {
                Filter = "XML-Dateien (.xml)|*.xml",
                AddExtension = true,
                FileName = "ImportSystem_" + _Controller.SelectedImportSystem.Name,
            };
            saveDialog.SupportMultiDottedExtensions = true;
            saveDialog.DefaultExt = ".xml";
            if ( saveDialog.ShowDialog() == DialogResult.OK )
            {
                _Controller.ExportImportSystem(_Controller.SelectedImportSystem, saveDialog.FileName);
            }
        }

        /// <summary>
        /// After a file is chosen, its folder and file name are shown separately (C:\data\liste.csv
        /// gives C:\data and liste.csv), the full path goes to the controller and Import runs at
        /// once; Cancel changes nothing.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Title = "Quelldatei auswählen";
            fileDialog.Filter = "Excel Dateien (*.txt, *.csv, *.xls, *.xlsx)|*.txt; *.csv; *.xls; *.xlsx|Alle Dateien (*.*)|*.*";

            if (fileDialog.ShowDialog() == DialogResult.OK )
            {
                txtSourceDirectory.Text = Path.GetDirectoryName( fileDialog.FileName );
                txtFileName.Text = Path.GetFileName( fileDialog.FileName );
                _Controller.ImportPath = fileDialog.FileName; 
                _Controller.Import();
            }

            fileDialog.Dispose();

        }

        /// <summary>
        /// Disabling first means that a cleared focus or a plugin node leaves only New (0, never
        /// touched) and Import (6) enabled.
        /// </summary>
        private void treeListImportSystems_FocusedNodeChanged( object sender, FocusedNodeChangedEventArgs e )
        {
            DisableDropDownButton();
            if ( e.Node == null )
            {
                return;
            }
            if ( e.Node.Tag is PluginInfoAttribute )
            {
                return;
            }

            if ( e.Node.Tag is ImportSystemMetaData )
            {
                ImportSystemMetaData ismd =  e.Node.Tag as ImportSystemMetaData;
                // SelectImportSystem must run before the description box is filled: setting Text
                // raises TextChanged, which writes into the controller's SelectedImportSystem, so
                // the other order would copy the new text into the previously selected system.
                _Controller.SelectImportSystem( ismd );
                txtDescription.Text = _Controller.SelectedImportSystem.Description;
                // Enabling all items first and then ToggleMenuState narrowing items 2 to 5 gives
                // the final menu state for a system node.
                EnableDropDownButton();
                ToggleMenuState(ismd);
            }
        }

        private void EnableDropDownButton()
        {
            DXPopupMenu dxPopupMenu = ddbtnManageImportSystems.DropDownControl as DXPopupMenu;
            if ( dxPopupMenu == null )
            {
                return;
            }
            dxPopupMenu.Items[1].Enabled = true;
            dxPopupMenu.Items[2].Enabled = true;
            dxPopupMenu.Items[3].Enabled = true;
            dxPopupMenu.Items[4].Enabled = true;
            dxPopupMenu.Items[5].Enabled = true;
            dxPopupMenu.Items[6].Enabled = true;
            dxPopupMenu.Items[7].Enabled = true;
        }

        /// <summary>
        /// Item 6 (import) is set to enabled here, since importing does not need a selected system;
        /// item 0 is never changed by any of these methods.
        /// </summary>
        private void DisableDropDownButton()
        {
            DXPopupMenu dxPopupMenu = ddbtnManageImportSystems.DropDownControl as DXPopupMenu;
            if ( dxPopupMenu == null )
            {
                return;
            }
            dxPopupMenu.Items[1].Enabled = false;
            dxPopupMenu.Items[2].Enabled = false;
            dxPopupMenu.Items[3].Enabled = false;
            dxPopupMenu.Items[4].Enabled = false;
            dxPopupMenu.Items[5].Enabled = false;
            dxPopupMenu.Items[6].Enabled = true;
            dxPopupMenu.Items[7].Enabled = false;
        }

        /// <summary>
        /// Rename, delete and add-to-database start enabled and remove-from-database disabled; the
        /// outcome per case is: plugin not named "Buchung" disables both database items; "Buchung"
        /// not in the database keeps the start state; "Buchung" in the database allows only removal
        /// from the database among items 2 to 5.
        /// </summary>
        private void ToggleMenuState(ImportSystemMetaData ismd)
        {
            DXPopupMenu dxPopupMenu = ddbtnManageImportSystems.DropDownControl as DXPopupMenu;
            if ( dxPopupMenu == null )
            {
                return;
            }
            dxPopupMenu.Items[2].Enabled = true;
            dxPopupMenu.Items[3].Enabled = true;
            dxPopupMenu.Items[4].Enabled = true;
            dxPopupMenu.Items[5].Enabled = false;

            if (ismd.ExportPlugin.PluginName != "Buchung")
            {
                dxPopupMenu.Items[4].Enabled = false;
                dxPopupMenu.Items[5].Enabled = false;
                return;
            }

            if (ismd.IsInDb)
            {
                dxPopupMenu.Items[2].Enabled = false;
                dxPopupMenu.Items[3].Enabled = false;
                dxPopupMenu.Items[4].Enabled = false;
                dxPopupMenu.Items[5].Enabled = true;
            }
        }

        /// <summary>
        /// Does nothing until a source path has been set by the file search or a drop.
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            if ( _Controller.ImportPath == null )
            {
                return;
            }

            FileInfo importFileInfo = new FileInfo( _Controller.ImportPath );
            // The extension is compared in lower case, so .XLSX also counts; Excel files are
            // handed to the shell to open with their associated program instead of the built-in
            // preview.
            if ( importFileInfo.Extension.ToLower() == ".xlsx" || importFileInfo.Extension.ToLower() == ".xls" )
            {
                System.Diagnostics.Process.Start( new System.Diagnostics.ProcessStartInfo( importFileInfo.FullName ) );
                return;
            }

            // Every other file type is shown in the modal preview form, which is disposed once it
            // closes.
            ImportFilePreview preview = new AkteImporter.UI.Forms.ImportFilePreview( _Controller.ImportPath );

            preview.ShowDialog();
            preview.Dispose();
        }

        /// <summary>
        /// Every keystroke writes straight into the controller's selected system; this also fires
        /// when FocusedNodeChanged fills the box.
        /// </summary>
        private void txtDescription_TextChanged( object sender, EventArgs e )
        {
            _Controller.SelectedImportSystem.Description = txtDescription.Text;
        }

        /// <summary>
        /// Handles each dropped file on its own: .xml files are imported as import systems without
        /// the rename loop used by the menu import, and data files become the source, so with
        /// several data files each one triggers Import and the last one stays in the text boxes.
        /// </summary>
        private void ImportConfigurationView_DragDrop( object sender, DragEventArgs e )
        {
            if ( ( e.AllowedEffect & DragDropEffects.Copy ) == DragDropEffects.Copy ||
                 ( e.AllowedEffect & DragDropEffects.Move ) == DragDropEffects.Move )
            {
                foreach ( string file in (string[])e.Data.GetData( DataFormats.FileDrop ) )
                {
                    FileInfo fileInfo = new FileInfo( file );
                    // The extension comparisons here are case-sensitive, so a file ending in .XML
                    // or .CSV matches neither branch and is ignored.
                    if ( fileInfo.Extension == ".xml" )
                    {
                        AddImportSystemToPluginNode( _Controller.ImportImportSystem( fileInfo.FullName, null ) );  
                    }

                    if ( fileInfo.Extension == ".txt" ||
                         fileInfo.Extension == ".csv" ||
                         fileInfo.Extension == ".xls" ||
                         fileInfo.Extension == ".xlsx" )
                    {
                        txtSourceDirectory.Text = Path.GetDirectoryName(fileInfo.FullName);
                        txtFileName.Text = Path.GetFileName(fileInfo.FullName);
                        _Controller.ImportPath = fileInfo.FullName;
                        _Controller.Import();
                    }
                }

            }

            
        }

        /// <summary>
        /// Only file drops are accepted, always shown as a copy.
        /// </summary>
        private void ImportConfigurationView_DragEnter( object sender, DragEventArgs e )
        {
            if ( e.Data.GetDataPresent( DataFormats.FileDrop ) )
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Arms a possible drag and remembers where the mouse went down; MouseUp disarms it again.
        /// </summary>
        private void treeListImportSystems_MouseDown( object sender, MouseEventArgs e )
        {
            _startDrag = true;
            _draggingStartPoint = new Point( e.X, e.Y );
        }

        private void treeListImportSystems_MouseMove( object sender, MouseEventArgs e )
        {
            if ( _startDrag )
            {
                // The drag starts only after the mouse moves more than 10 pixels on either axis,
                // e.g. from (50,50) to (61,52) starts one because 11 > 10, which keeps ordinary
                // clicks from starting drags.
                if ( Math.Abs( e.X - _draggingStartPoint.X ) > 10 || Math.Abs( e.Y - _draggingStartPoint.Y ) > 10 )
                {
                    // Start the drag and drop operation
                    _startDrag = false;
                    // The view's own drop handling is switched off during this drag so that
                    // dropping the node back onto the view does not import its own temporary file;
                    // every path below turns it back on.
                    AllowDrop = false;
                    if ( sender is TreeList treeList )
                    {
                        // The hit test uses the current mouse position, not the press position;
                        // plugin nodes and empty space yield no metadata and cancel the drag.
                        var importSystemMetaData = treeList.CalcHitInfo(e.Location).Node?.Tag as ImportSystemMetaData;
                        if ( importSystemMetaData == null )
                        {
                            AllowDrop = true;
                            return;
                        }

                        // The temporary copy gets the original file's last backslash-separated
                        // segment as its name, placed in the user's temp directory.
                        var splittedFileName = importSystemMetaData.FileName.Split('\\');
                        var tempFileName = Path.GetTempPath() + splittedFileName[splittedFileName.Length-1];

                        ImportSystem importSystem;

                        using ( var stream = new FileStream( importSystemMetaData.FileName, FileMode.Open, FileAccess.ReadWrite))
                        {
                            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(ImportSystem));
                            importSystem = (ImportSystem) serializer.Deserialize( stream );
                        }

                        // The copy has its database id reset to -1 before it is written, so the
                        // dragged file does not carry the database link of the original.
                        importSystem.DbId = -1;

                        using ( var writer = new FileStream( tempFileName, FileMode.OpenOrCreate, FileAccess.ReadWrite ) )
                        {
                            var serializer = new System.Xml.Serialization.XmlSerializer( typeof(ImportSystem) );
                            serializer.Serialize( writer, importSystem );
                        }

                        var data = new[] { tempFileName }; 
                        // DoDragDrop blocks until the drop is finished or cancelled, so the
                        // temporary file can be deleted right afterwards.
                        DoDragDrop( new DataObject( DataFormats.FileDrop, data ), DragDropEffects.Copy );

                        System.IO.File.Delete( tempFileName );
                    }
                    AllowDrop = true;
                }
            }
        }

        private void treeListImportSystems_MouseUp( object sender, MouseEventArgs e )
        {
            _startDrag = false;
        }

        private void fileSystemWatcher1_Changed( object sender, FileSystemEventArgs e )
        {
            
        }
    }
}
