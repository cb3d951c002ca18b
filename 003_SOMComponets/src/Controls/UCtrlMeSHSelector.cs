/*
 * Lets the user pick tree nodes into two lists, columns and rows, which callers read through
 * Renglones and Columnas. Categories are loaded first from a text file with one root name per
 * line. The tree file is then parsed into nested children under those roots, and each line is
 * matched to a root by the first character of its code. Checking a node adds its text to whichever
 * list the radio buttons select. With Explode on, the check is passed down to the children, either
 * one level or all levels. BeforeCheck and AfterCheck share the numberOfChecked counter to tell a
 * user's own check from a cascaded one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace SOMComponets.Controls
{
    public partial class UCtrlMeSHSelector : System.Windows.Forms.UserControl
    {
        #region "variables"
        /// <summary>
        /// nodo de la clase MeSH
        /// </summary>
        ArrayList nodosMeSH = new ArrayList();

        /// <summary>
        /// controla el numero de check ocurridos en viewCheck
        /// </summary>
        int numberOfChecked = 0;

        /// <summary>
        /// controla si ya se lleno o no el arbol MeSH
        /// </summary>
        bool MeSHFilled = false;
        #endregion
        #region Constructor
        public UCtrlMeSHSelector()
        {
            InitializeComponent();
        }
        #endregion

        #region Business_Logic

        /// <summary>
        /// Returns a copy of the row list's items, so changing the returned ArrayList leaves the
        /// list box untouched.
        /// </summary>
        public ArrayList Renglones
        {
            get
            {
                return new ArrayList(ltBoxRows.Items);
            }
        }

        /// <summary>
        /// Same kind of snapshot as Renglones, taken from the column list.
        /// </summary>
        public ArrayList Columnas
        {
            get
            {
                return new ArrayList(ltBoxColums.Items);
            }
        }
        #endregion
        #region "Methods"
        #region loadCategories
        private void btLoadCate_Click( object sender,EventArgs e )
        {
            
            loadCategories( sender,e );
     
        }
        /// <summary>
        /// Roots are loaded only into an empty tree. Otherwise the user is asked to reload; on yes,
        /// every node is cleared, tree children included, and the click handler runs again, finding
        /// the tree empty and opening the file dialog.
        /// </summary>
        private void loadCategories(object sender,EventArgs e)
        {
            if( treeView.Nodes.Count == 0 ) //not charged before
            {
                DialogResult dr = openFile.ShowDialog(this);

                if( dr == DialogResult.OK )
                {
                    // A null result means the file couldn't be opened, and no node is added.
                    string archivo = read( openFile.FileName );
                    if( archivo != null )
                    {
                        fillCategories( archivo );
                    }
                }

            }
            else
            {
                DialogResult dr = MessageBox.Show("You already load the categories, do you want reload them?","Categories"
                                                  ,MessageBoxButtons.YesNo,MessageBoxIcon.Question);
                if( dr == DialogResult.Yes ) //delete nodes
                {
                    treeView.Nodes.Clear();
                    btLoadCate_Click( sender,e );
                }

            }
        }
   
        /// <summary>
        /// Returns the whole file text, or null when the StreamReader can't be created; exceptions
        /// while opening are swallowed, so callers only test for null.
        /// </summary>
        public string read( string fileName )
        {
            StreamReader sr = null;
            string file = null;
            try
            {
                sr = new StreamReader(fileName);
            }
            catch (Exception)
            {
            }

            if (sr != null)
            {
                file = sr.ReadToEnd();
                sr.Close();
            }

            return file;
        }

        private void fillCategories( string categories )
        {
            changeCursor( Cursors.WaitCursor );
            

            if( treeView.Nodes.Count == 0 )
            {
                // Splitting on '\n' and keeping only the part before '\r' gives the same names for
                // LF and CRLF files, e.g. "Anatomy\r\n" yields "Anatomy". Each line becomes one
                // root node, in file order.
                string[] lineRead = categories.Split('\n');

                foreach( string line in lineRead )
                {
                    string[] categorie = line.Split('\r');
                    treeView.Nodes.Add(categorie[0]);
                }
              
            }
            changeCursor( Cursors.Default );
        }
        
        private void changeCursor( Cursor c )
        {
            this.Cursor = c;
        }
        #endregion

        #region Load_MeSH
        private void btnLoadTree_Click(object sender, EventArgs e)
        {
            loadTree( sender,e );
        }

        /// <summary>
        /// MeSHFilled keeps the tree from being parsed twice, and it is set after the dialog
        /// whatever the dialog's result. Reloading clears only the children of each root, so the
        /// categories stay. The flag is then reset and the click handler runs again to pick a new
        /// file.
        /// </summary>
        private void loadTree( object sender,EventArgs e )
        {
            DialogResult dr;
            string tree;
            if( !MeSHFilled )
            {
                dr = openFile.ShowDialog(this);
                if( dr == DialogResult.OK )
                {
                    tree = read( openFile.FileName );
                    if( tree != null )
                    {
                        fillTree(tree);
                    }
                }

                MeSHFilled = true;
            }
            else
            {
                DialogResult drc = MessageBox.Show("You already load the tree, do you want reload it?","MeSH Tree"
                                                   ,MessageBoxButtons.YesNo,MessageBoxIcon.Question);
                if( drc == DialogResult.Yes )
                {
                    changeCursor( Cursors.WaitCursor );
                    for( int i=0;i<treeView.Nodes.Count;i++ )
                    {
                        treeView.Nodes[i].Nodes.Clear();
                    }
                    MeSHFilled = false;
                    btnLoadTree_Click(sender,e);
                }

            }
        }

        /// <summary>
        /// Parses lines of the form name;code, where the code is dot-separated, and builds the
        /// hierarchy under the category roots in one pass. For this to work, the file lists each
        /// root's entries together, in the same order as the roots, with every entry after its
        /// parent. aux is the current root, nodoCurrent is the node that new entries go under, and
        /// father is that node's depth below aux, with the root at 0.
        /// </summary>
        private void fillTree(string tree)
        {
            changeCursor( Cursors.WaitCursor );
            // Without category roots there is nothing to attach entries to, so nothing is parsed.
            if (treeView.Nodes.Count == 0)
            {
                changeCursor( Cursors.Default );
                return;
            }
            TreeNode aux = treeView.Nodes[0];
            TreeNode nodoCurrent = treeView.Nodes[0];
            int father = 0;
            if (!MeSHFilled)
            {
                string[] lineRead = tree.Split('\n');
                foreach (string line in lineRead)
                {
                    string[] catego_num = line.Split(';');
                    // Lines with no code after ';', such as a trailing empty line, are skipped.
                    if (catego_num.Length < 2 || catego_num[1].Length == 0)
                    {
                        continue;
                    }
               
                    string[] categorias = catego_num[1].Split('.');
                    // An entry belongs to the current root when the first character of its code
                    // equals the first character of the root's text.
                    if (categorias[0][0].Equals(aux.Text[0]))
                    {
                        // A code with father+1 segments sits at the current level, so it is added
                        // under nodoCurrent.
                        if (categorias.Length == father + 1)
                        {
                            nodoCurrent.Nodes.Add(catego_num[0]);//estqamos en el nivel padre, entonces
                        }//colocamos la ccategoria-MeSH Descriptor-
                        // y la dejamos vacía.
                        else if (categorias.Length > father + 1)
                        {
                            // A deeper code means the previous entry is its parent, so the last
                            // added child becomes nodoCurrent; only one level is entered per line.
                            nodoCurrent = nodoCurrent.LastNode;
                            nodoCurrent.Nodes.Add(catego_num[0]);
                            father++;
                        }
                        else
                        {
                            // A shallower code climbs parents until the depth fits. Example: after
                            // x;A01, y;A01.1 and z;A01.1.2, nodoCurrent is y with father 2. The
                            // line w;A01.2 has 2 segments, so one step up makes nodoCurrent x with
                            // father 1, and w is added under x.
                            do
                            {
                                nodoCurrent = nodoCurrent.Parent;
                                father--;
                            } while (categorias.Length != father + 1);

                            nodoCurrent.Nodes.Add(catego_num[0]);
                        }
                    }
                    else
                    {
                        // A first character that differs from the current root's moves to the next
                        // root and restarts at depth 0; that line goes directly under the new
                        // root.
                        aux = aux.NextNode;
                        nodoCurrent = aux;
                        father = 0;
                        nodoCurrent.Nodes.Add(catego_num[0]);
                    }
                }
            }
            changeCursor( Cursors.Default );

        }
        #endregion

        #region treeView
    
    
        /// <summary>
        /// Adds or removes the node's text in the list chosen by the radio buttons, then passes the
        /// state to the children when Explode is on. Setting a child's Checked raises that child's
        /// own BeforeCheck and AfterCheck, so numberOfChecked exceeds 1 during a cascade.
        /// </summary>
        private void treeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Checked)
            {
                addMeSH(e.Node.Text);
            }
            else
            {
                removeMeSH(e.Node.Text);
            }
            // just explode if the only check ocurre in the immediate son
            if (numberOfChecked == 1 && chboxExplode.Checked && !chBoxExplodeAllLevels.Checked)
            {
                // For one level, only the user's own check is counted as 1. The children's nested
                // AfterCheck calls see a higher count, fall to the last branch and don't cascade
                // further. The parent's loop then adds each child again, which addMeSH ignores as
                // a duplicate.
                for (int i = 0; i < e.Node.Nodes.Count; i++)
                {
                    e.Node.Nodes[i].Checked = e.Node.Checked;
                    if (e.Node.Checked)
                    {
                        addMeSH(e.Node.Nodes[i].Text);
                    }
                    else
                    {
                        removeMeSH(e.Node.Nodes[i].Text);
                    }
                }
                if (e.Node.Checked)
                {
                    // nodosMeSH records the nodes whose checks were passed to their children.
                    nodosMeSH.Add(e.Node);
                }
                else
                {
                    nodosMeSH.Remove(e.Node);
                }
                // Resetting the counter after the cascade makes the next user check count as 1
                // again.
                numberOfChecked = 0;
            }
            else if (chboxExplode.Checked && chBoxExplodeAllLevels.Checked)
            {
                // With All checked, every nested AfterCheck cascades too, so the state spreads
                // recursively to every descendant.
                for (int i = 0; i < e.Node.Nodes.Count; i++)
                {
                    e.Node.Nodes[i].Checked = e.Node.Checked;
                    if (e.Node.Checked)
                    {
                        addMeSH(e.Node.Nodes[i].Text);
                    }
                    else
                    {
                        removeMeSH(e.Node.Nodes[i].Text);
                    }
                }
                if (e.Node.Checked)
                {
                    nodosMeSH.Add(e.Node);
                }
                else
                {
                    nodosMeSH.Remove(e.Node);
                }
                numberOfChecked = 0;

            }
            else
            {
                // With Explode off nothing cascades, so the counter is reset here. With Explode
                // on, a cascaded child leaves the count for its parent to reset.
                if (!chboxExplode.Checked)
                {
                    numberOfChecked = 0;
                }
                // The labels show how many items each list holds.
                lbNoColumns.Text = ltBoxColums.Items.Count.ToString();
                lbNoRows.Text = ltBoxRows.Items.Count.ToString();
                return;
            }
            lbNoColumns.Text = ltBoxColums.Items.Count.ToString();
            lbNoRows.Text = ltBoxRows.Items.Count.ToString();
        }

        /// <summary>
        /// A text already in the target list isn't added again. The same text can still end up in
        /// both lists if the radio buttons changed between checks.
        /// </summary>
        private void addMeSH(string MeSH)
        {
            if (rdbtnColumns.Checked)
            {
                if (!ltBoxColums.Items.Contains(MeSH))
                {
                    ltBoxColums.Items.Add(MeSH);
                }
            }
            else if (!ltBoxRows.Items.Contains(MeSH))
            {
                ltBoxRows.Items.Add(MeSH);
            }
        }

        /// <summary>
        /// Removes the text from the list the radio buttons select now, so an item added while the
        /// other list was selected stays where it is.
        /// </summary>
        private void removeMeSH(string MeSH)
        {
            if (rdbtnColumns.Checked)
            {
                ltBoxColums.Items.Remove(MeSH);
            }
            else
            {
                ltBoxRows.Items.Remove(MeSH);
            }

        }
        /// <summary>
        /// Counts every check change, whether from the user or a cascade, before AfterCheck runs.
        /// </summary>
        private void treeView_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            numberOfChecked++;
        }
        #endregion
        /// <summary>
        /// remove of column an item selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelCol_Click(object sender, EventArgs e)
        {
            // Deleting an item from a list leaves its tree node checked.
            if (ltBoxColums.SelectedItem != null)
            {
                ltBoxColums.Items.Remove(ltBoxColums.SelectedItem);
            }
        }
        /// <summary>
        /// remove of row an item selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelRow_Click(object sender, EventArgs e)
        {
            if (ltBoxRows.SelectedItem != null)
            {
                ltBoxRows.Items.Remove(ltBoxRows.SelectedItem);
            }
        }

        /// <summary>
        /// Clears only the list the radio buttons select.
        /// </summary>
        private void btnDeleteAll_Click(object sender, EventArgs e)
        {
            if( rdbtnColumns.Checked )
            {
                ltBoxColums.Items.Clear();
            }
            else
            {
                ltBoxRows.Items.Clear();
            }
        }
        #endregion
    }
}
