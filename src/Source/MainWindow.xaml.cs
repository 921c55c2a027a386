/*
 * Loads a tab-separated genotype file into a list of DNALine records, shows them in a data grid,
 * filters them by one chosen column, and writes the list back to disk. The dnaLines list is the
 * shared state: loading replaces it, search builds a filtered list of the same objects for
 * display, and saving writes whatever it holds, including Healthy and Information values edited in
 * the grid. filePath is set by a successful load or Save As and is where Save writes. After load
 * and search rebind the grid, DisableCollums resets which columns can be edited.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace DNASearch
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Target of Save; set by a successful load and by Save As.
        /// </summary>
        private string filePath;
        List<DNALine> dnaLines;

        public MainWindow()
        {
            InitializeComponent();
            // Starts empty, so search and Show All work before any file is loaded.
            dnaLines = new List<DNALine>();     
        }

        #region START MENU FUNCTIONS
        private void MenuLoadItem_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            if (openFileDialog.ShowDialog() == true)
            {
                List<DNALine> lines = new List<DNALine>();

                using (StreamReader reader = new StreamReader(openFileDialog.FileName))
                {
                    try
                    {
                        while (reader.Peek() >= 0)
                        {
                            string strLine = reader.ReadLine();
                            // Blank lines and lines starting with # are skipped; any other line
                            // needs at least four tab-separated sections, otherwise the indexing
                            // or Convert.ToInt32 throws and the catch below reports it.
                            if (strLine.Length > 0 && strLine.Substring(0, 1) != "#")
                            {
                                string[] sections = strLine.Split('\t');

                                // Exactly four sections is raw input; any other count is read as
                                // six, the last two being Healthy and Information as ToString
                                // writes them. For example "rs123\t1\t500\tAG" gives Healthy 0 and
                                // null Information.
                                if (sections.Length == 4)
                                {
                                    lines.Add(new DNALine(sections[0], sections[1], Convert.ToInt32(sections[2]), sections[3]));
                                }
                                else
                                {
                                    lines.Add(new DNALine(sections[0], sections[1], Convert.ToInt32(sections[2]), sections[3], Convert.ToInt32(sections[4]), sections[5]));
                                }
                            }
                        }

                        dnaLines = lines; // Only a fully read file replaces the loaded one.
                        filePath = openFileDialog.FileName;
                        LabelConsole.Content = dnaLines.Count.ToString() + " lines loaded.";
                        reader.Close();

                        // Save and Save As are enabled here only after a file has been fully read,
                        // by which point filePath has been set.
                        MenuSaveItem.IsEnabled = true;
                        MenuSaveAsItem.IsEnabled = true;
                        // Assigning an empty list first makes the grid rebind even when the same
                        // list instance is assigned again.
                        DataGridResults.ItemsSource = new List<DNALine>(); // Refresh
                        DataGridResults.ItemsSource = dnaLines;
                        DisableCollums();
                    }
                    catch (Exception ex)
                    {
                        // On a parse failure dnaLines and filePath keep their previous values.
                        LabelConsole.Content = "Error while loading file! " + ex.StackTrace;
                    }
                }
            }
            else
            {
                // A cancelled dialog is reported with the same message as a failed load.
                LabelConsole.Content = "Error while loading file!";
            }
        }

        private void MenuSaveItem_Click(object sender, RoutedEventArgs e)
        {
            // Overwrites the file at filePath with every record in ToString form, so a four-column
            // input file is saved back with six columns.
            StreamWriter writer = new StreamWriter(filePath);

            foreach (DNALine t in dnaLines)
            {
                writer.WriteLine(t.ToString());
            }

            writer.Close();
            LabelConsole.Content = "File is Saved!";
        }
       
        private void MenuSaveAsItem_Click(object sender, RoutedEventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Save As offers only the .txt filter and starts in the user's documents folder.
            sfd.Filter = "Text file (*.txt)|*.txt";
            if (sfd.ShowDialog() == true)
            {
                StreamWriter writer = new StreamWriter(sfd.FileName);

                foreach (DNALine t in dnaLines)
                {
                    writer.WriteLine(t.ToString());
                }
                
                writer.Close();
                LabelConsole.Content = "File is Saved!";
                filePath = sfd.FileName; // In case you want to save directly afterwards.
            }
        }
   
        private void MenuExitItem_Click(object sender, RoutedEventArgs e)
        {
            // This only asks for confirmation; nothing is saved before shutdown.
            if (MessageBox.Show("Are you sure to quit without saving?", "Closing application.", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                Application.Current.Shutdown();
            }
        }

        #endregion START MENU FUNCTIONS


        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            List<DNALine> lines = new List<DNALine>();
            // Only spaces are trimmed from the search text, not tabs or other whitespace.
            char[] trimChars = { ' ' };

            // The index follows the combo box item order, 0 for Rsid through 5 for Information;
            // any other index leaves the result list empty.
            switch (ComboBoxSearch.SelectedIndex)
            {
                case 0: //Rsid
                    if (cbExactMatch.IsChecked == false)
                    {
                        // Comparisons are ordinal and case-sensitive. The Rsid branches leave the
                        // search text's case unchanged, while the exact Chromosome, Genotype and
                        // Information branches convert it to match how those setters store values.
                        lines = dnaLines.Where(t => t.Rsid.Contains(TxtSearch.Text.Trim(trimChars))).ToList();
                    }
                    else
                    {
                        lines = dnaLines.Where(t => t.Rsid == TxtSearch.Text.Trim(trimChars)).ToList();
                    }
                    break;
                case 1: //Chromosome
                    if (cbExactMatch.IsChecked == false)
                    {
                        lines = dnaLines.Where(t => t.Chromosome.Contains(TxtSearch.Text.Trim(trimChars))).ToList();
                    }
                    else
                    {
                        lines = dnaLines.Where(t => t.Chromosome == TxtSearch.Text.Trim(trimChars).ToUpper()).ToList();
                    }
                    break;
                case 2: //Position
                    int position;
                    // Position and Healthy always match exactly, whatever the check box says.
                    // Non-numeric text leaves lines empty, so the grid shows no rows; for example
                    // " 500 " trims to 500 and matches only records at that position.
                    if (int.TryParse(TxtSearch.Text.Trim(trimChars), out position))
                    {
                        lines = dnaLines.Where(t => t.Position == position).ToList();
                    }
                    break;
                case 3: //Genotype
                    if (cbExactMatch.IsChecked == false)
                    {
                        lines = dnaLines.Where(t => t.Genotype.Contains(TxtSearch.Text.Trim(trimChars))).ToList();
                    }
                    else
                    {
                        lines = dnaLines.Where(t => t.Genotype == TxtSearch.Text.Trim(trimChars).ToUpper()).ToList();
                    }
                    break;
                case 4: //Healthy
                    int healthy;
                    if (int.TryParse(TxtSearch.Text.Trim(trimChars), out healthy))
                    {
                        lines = dnaLines.Where(t => t.Healthy == healthy).ToList();
                    }
                    break;
                case 5: //Information
                    if (cbExactMatch.IsChecked == false)
                    {
                        // The null check is needed because records built from four-column lines
                        // have null Information.
                        lines = dnaLines.Where(t => t.Information != null && t.Information.Contains(TxtSearch.Text.Trim(trimChars))).ToList();
                    }
                    else
                    {
                        lines = dnaLines.Where(t => t.Information == (TxtSearch.Text.Trim(trimChars)).ToLower()).ToList();
                    }
                    break;
                default: //If Something goes wrong or reach end
                    break;

            }

            DataGridResults.ItemsSource = new List<DNALine>(); // Refresh
            DataGridResults.ItemsSource = lines;
            DisableCollums();
        }

        /// <summary>
        /// Columns are matched by header text: only Healthy and Information stay editable, and
        /// Information also takes the remaining width.
        /// </summary>
        private void DisableCollums()
        {
            foreach (DataGridColumn dgc in DataGridResults.Columns)
            {
                if (dgc.Header.ToString() == "Healthy")
                {
                    dgc.IsReadOnly = false;
                }
                else if (dgc.Header.ToString() == "Information")
                {
                    dgc.IsReadOnly = false;
                    dgc.Width = new DataGridLength(1, DataGridLengthUnitType.Star);
                }
                else
                {
                    dgc.IsReadOnly = true;
                }
            }

        }

        private void OpenLinkInWebBrowser(object sender, RoutedEventArgs e)
        {
            // Acts only on clicks that come from a Hyperlink; its NavigateUri text is appended to
            // a fixed base address and opened through Process.Start.
            var hyperlink = e.OriginalSource as Hyperlink;
            if (hyperlink != null)
                Process.Start(new Uri("https://www.snpedia.com/index.php/" + hyperlink.NavigateUri.ToString()).ToString());
        }

        private void BtnShowAllLines_Click(object sender, RoutedEventArgs e)
        {
            // Shows the full list, including edits made while a filtered view was shown, because
            // filtered lists hold the same DNALine objects.
            DataGridResults.ItemsSource = new List<DNALine>(); // Refresh
            DataGridResults.ItemsSource = dnaLines;
        }

        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Help text; the note that Position and Healthy are always exact matches the
            // int.TryParse branches in BtnSearch_Click.
            MessageBox.Show("Use the check box too chose between exact or contains. Position and Healthy always use exact mode." + Environment.NewLine +
                            Environment.NewLine +
                            "Developed by: Jordan Avery" + Environment.NewLine +
                            "Copyright 2020", "Information");
        }
    }
}
