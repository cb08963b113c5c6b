/*
 * The form keeps one CPackage in m_Package. Its buttons open file dialogs and pass the chosen path
 * to AddMap, OpenList or SaveList. AddMap and OpenList change the package and then call ResetList,
 * which hands the list box items and the package entries to Helper.ResetItemList. Picking a list
 * item puts it in the property grid. Map lists are read and written as script streams.
 */
using System;
using System.Windows.Forms;

using Utility;

namespace ZombieMapEditor
{
    /// <summary>
    /// Edits the game's list of maps: a package whose entries each name a map file.
    /// </summary>
    public partial class MapListEditor : Form
    {
        public static string m_szFileFilter = "Map List File (.MAPLIST)|*.MAPLIST";

        private CPackage m_Package;

        public MapListEditor()
        {
            // Builds the form's controls, which are all declared in the designer file.
            InitializeComponent();
            m_Package = new CPackage();
        }

        private void ResetList()
        {
            Helper.ResetItemList(m_EntryList.Items, m_Package.Entries);
            // The grid is emptied on every refill, so after an add or open no entry shows until
            // one is picked again.
            m_EntryGrid.SelectedObject = null;
        }

        /// <summary>
        /// The entry is named after the map that the file holds.
        /// </summary>
        private void AddMap(string szFile)
        {
            CEntry entry = new CEntry();
            entry.File = szFile;
            // The whole map is loaded only to read its name. The format follows the extension as
            // in CMap.LoadMap, so an unknown extension gives the default name "Untitled".
            entry.EntryName = CMap.LoadMap(szFile).Name;
            m_Package.AddEntry(entry);
            ResetList();
        }

        private void OpenList(string szFile)
        {
            CScriptStream stream = new CScriptStream();
            // False opens the file for reading; SaveList passes true to write, as CMap.SaveMap
            // does.
            stream.Open(szFile, false);
            // Load appends, so a fresh package replaces the current list.
            m_Package = new CPackage();
            m_Package.Load(stream);
            stream.Close();
            ResetList();
        }

        private void SaveList(string szFile)
        {
            CScriptStream stream = new CScriptStream();
            stream.Open(szFile, true);
            m_Package.Save(stream);
            stream.Close();
        }

        private void AddMapButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            // The map filter offers only .MAPXML and .MAPBIN files, though LoadMap also reads .MAP
            // text files.
            dialog.Filter = CMap.m_szFileFilter;
            if (dialog.ShowDialog(this) == DialogResult.OK)
                AddMap(dialog.FileName);
        }

        private void RemoveButton_Click(object sender, EventArgs e)
        {
            m_Package.RemoveEntry((CEntry)m_EntryList.SelectedItem);
            ResetList();
        }

        private void OpenListButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = m_szFileFilter;
            if (dialog.ShowDialog(this) == DialogResult.OK)
                OpenList(dialog.FileName);
        }

        private void SaveListButton_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = m_szFileFilter;
            if (dialog.ShowDialog(this) == DialogResult.OK)
                SaveList(dialog.FileName);
        }

        private void EntryList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When nothing is selected this is null, which leaves the grid empty.
            m_EntryGrid.SelectedObject = m_EntryList.SelectedItem;
        }
    }
}
