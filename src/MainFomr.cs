/*
 * Runs a small command language over four polynomial registers, ACC, P1, P2 and M, read line by
 * line from a text file the user picks. Browse fills the read-only path box. Do Instruction splits
 * each non-blank line into a lowercase command and up to two arguments, and most commands leave
 * their result in ACC, computed from P1, P2 or ACC itself. Printed results and error notes go into
 * the list box, which Save Output writes to a file one item per line. The registers keep their
 * values between runs until the form closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace MultiVarPolyNomPrj
{
    public class MainFomr : System.Windows.Forms.Form
    {
        private System.Windows.Forms.TextBox txtFilePath;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Button btnDoInstruction;
        private System.Windows.Forms.ListBox lstResult;
        private System.Windows.Forms.Button btnSave;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Registers of the command language, each starting empty with the default term capacity,
        /// so it prints as 0. Arithmetic commands replace ACC with a new object, while load parses
        /// into the existing ACC object.
        /// </summary>
        MutliVariantPolynomial ACC;
        MutliVariantPolynomial P1;
        MutliVariantPolynomial P2;
        MutliVariantPolynomial M;

        public MainFomr()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            ACC = new MutliVariantPolynomial(Constants.MaxTermInPolynom);
            P1 = new MutliVariantPolynomial(Constants.MaxTermInPolynom);
            P2 = new MutliVariantPolynomial(Constants.MaxTermInPolynom);
            M = new MutliVariantPolynomial(Constants.MaxTermInPolynom);
        }

        /// <summary>
        /// Only records the path; the file is opened later, when Do Instruction runs.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog openDial = new OpenFileDialog();
                if (openDial.ShowDialog() == DialogResult.OK)
                {
                    txtFilePath.Text = openDial.FileName;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the dialog is shown in a message box together with its
                // message text, and the path stays as it was.
                MessageBox.Show("اشکال در خواندن فايل ورودی " + ex.Message);
            }
        }

        /// <summary>
        /// Executes the file's instructions top to bottom against the registers, so later lines see
        /// the results of earlier ones. For example, load 2x, save p1 acc, load 3, save p2 acc,
        /// mul, print acc prints 6x.
        /// </summary>
        private void btnDoInstruction_Click(object sender, EventArgs e)
        {
            // An empty path does nothing, so nothing is cleared or run until a file has been
            // chosen.
            if(txtFilePath.Text != "")
            {
                // Output from an earlier run is cleared, but the registers keep their values.
                lstResult.Items.Clear();
                MutliVariantPolynomial destinationPolynom;
                MutliVariantPolynomial sourcePolynom;
                // The reader is disposed when the loop ends, even if a command throws.
                using (StreamReader srInst = new StreamReader(txtFilePath.Text))
                while (!srInst.EndOfStream)
                {
                    string instruction = srInst.ReadLine();
                    // Lines that are empty after trimming are skipped without any output.
                    instruction = instruction.Trim();
                    if(instruction != "")
                    {
                        // Splitting on single spaces means a polynomial must be written without
                        // spaces: load 3x2 + 1 loads only 3x2.
                        string[] words = instruction.Split(' ');
                        // Holds the command and its arguments; words past the second argument are
                        // ignored.
                        string[] param = new string[Math.Max(3, words.Length)];
                        int i = 0 ;
                        for (int j = 0; j < words.Length; j++)
                        {
                            // Empty pieces from repeated spaces are dropped, so i counts only real
                            // words and param stays packed from index 0. Lowercasing here lets
                            // LOAD and Load match, and it lowercases the letters inside
                            // polynomials too.
                            words[j] = words[j].Trim().ToLower();
                            if(words[j] != "" && words[j] != null)
                            {
                                param[i] = words[j];
                                i++;
                            }
                        }
                        if(i >= 1)
                        {
                            if (param[0] != "")
                            {
                                switch (param[0])
                                {
                                    case "save":
                                        // save dst src puts a copy of src into the dst register.
                                        // For example, save p1 acc followed by load 5 leaves P1
                                        // unchanged.
                                        destinationPolynom = GetVarByName(param[1]);
                                        sourcePolynom = GetVarByName(param[2]);
                                        if (destinationPolynom != null && sourcePolynom != null)
                                        {
                                            // Storing a copy keeps the two registers from sharing
                                            // one object.
                                            UpdatePolynom(destinationPolynom, sourcePolynom.Clone());
                                        }
                                        else
                                        {
                                            lstResult.Items.Add("Bad Var in input!");
                                        }
                                        break;
                                    // Parses the first argument into ACC in place, replacing
                                    // whatever ACC held.
                                    case "load":
                                        if (param[1] == null)
                                            lstResult.Items.Add("Unknown input format!");
                                        else
                                            ACC.BuildPolynomFromString(param[1]);
                                        break;
                                    // The two-operand forms always read P1 and P2 and overwrite
                                    // ACC, so operands must first be moved into P1 and P2 with
                                    // save.
                                    case "sub":
                                        ACC = P1 - P2;
                                        break;
                                    case "add":
                                        ACC = P1 + P2;
                                        break;
                                    case "mul":
                                        ACC = P1 * P2;
                                        break;
                                    // Division needs P2 to hold exactly one term. Any other size,
                                    // including an empty P2, reports Invalid Operation and leaves
                                    // ACC unchanged.
                                    case "div":
                                        if (P2.Divideable())
                                        {
                                            ACC = P1 / P2;
                                        }
                                        else
                                        {
                                            lstResult.Items.Add("Invalid Operation"); 
                                        }
                                        break;
                                    // Differentiates P1 by the single letter given. A longer
                                    // argument such as xy produces no output and leaves ACC
                                    // unchanged.
                                    case "drv":
                                        if (param[1] == null)
                                            lstResult.Items.Add("Unknown input format!");
                                        else if(param[1].Length == 1)
                                        {
                                            ACC = P1.Drivate(param[1][0]);
                                        }
                                        break;
                                    // eval v n substitutes the number n for the letter v in P1,
                                    // using only the first character of v. For example, eval x 2
                                    // on P1 = 3x2y gives ACC = 12y.
                                    case "eval":
                                        if (param[2] == null)
                                            lstResult.Items.Add("Unknown input format!");
                                        else
                                            ACC = P1.Evaluate(param[1][0], Double.Parse(param[2]));
                                        break;
                                    // The forms ending in in use ACC as the left operand instead
                                    // of P1, so results can be chained without save.
                                    case "subin":
                                        ACC -= P2;
                                        break;
                                    case "addin":
                                        ACC += P2;
                                        break;
                                    case "mulin":
                                        ACC *= P2;
                                        break;
                                    case "divin":
                                        if (P2.Divideable())
                                        {
                                            ACC /= P2;
                                        }
                                        else
                                        {
                                            lstResult.Items.Add("Invalid Operation");
                                        }
                                        break;
                                    case "drvin":
                                        if (param[1] == null)
                                            lstResult.Items.Add("Unknown input format!");
                                        else if (param[1].Length == 1)
                                        {
                                            ACC = ACC.Drivate(param[1][0]);
                                        }
                                        break;
                                    case "evalin":
                                        if (param[2] == null)
                                            lstResult.Items.Add("Unknown input format!");
                                        else
                                            ACC = ACC.Evaluate(param[1][0], Double.Parse(param[2]));
                                        break;
                                    // Prints the named register. A name other than acc, p1, p2 or
                                    // m, or a missing name, gives Bad Var in input!
                                    case "print":
                                        destinationPolynom = GetVarByName(param[1]);
                                        if (destinationPolynom != null)
                                        {
                                            lstResult.Items.Add(destinationPolynom.ToString());
                                        }
                                        else
                                        {
                                            lstResult.Items.Add("Bad Var in input!");
                                        }
                                        break;
                                    // An unknown command is reported, and the remaining lines
                                    // still run.
                                    default:
                                        lstResult.Items.Add("Unknown input format!");
                                        break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebinds whichever register field currently refers to Polynomref so that it refers to
        /// WithAddress. Matching is by reference, so Polynomref must be the object GetVarByName
        /// just returned; every field holding that object is rebound.
        /// </summary>
        private void UpdatePolynom(MutliVariantPolynomial Polynomref, MutliVariantPolynomial WithAddress)
        {
            if (Polynomref == P1) P1 = WithAddress;
            if (Polynomref == P2) P2 = WithAddress;
            if (Polynomref == ACC) ACC = WithAddress;
            if (Polynomref == M) M = WithAddress;
        }

        /// <summary>
        /// Maps a lowercase register name to the register's current object, or to null for an
        /// unknown or missing name, which callers report as Bad Var in input!
        /// </summary>
        private MutliVariantPolynomial GetVarByName(string p)
        {
            if (p != "" || p != null)
            {
                switch (p)
                {
                    case "acc":
                        return ACC;
                    case "p1":
                        return P1;
                    case "p2":
                        return P2;
                    case "m":
                        return M;
                    default:break;
                }
            }
            return null;
        }

        /// <summary>
        /// Writes each list box item as one line of the chosen file, replacing its contents;
        /// cancelling the dialog writes nothing.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog svDial = new SaveFileDialog();
            if (svDial.ShowDialog() == DialogResult.OK)
            {
                StreamWriter srw = new StreamWriter(svDial.FileName);
                for (int i = 0; i < lstResult.Items.Count; i++)
                    srw.WriteLine(lstResult.Items[i].ToString());
                srw.Close();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            // The designer container is released only on an explicit dispose, before the base form
            // releases its own resources.
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtFilePath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnDoInstruction = new System.Windows.Forms.Button();
            this.lstResult = new System.Windows.Forms.ListBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtFilePath
            // 
            this.txtFilePath.Location = new System.Drawing.Point(176, 24);
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.ReadOnly = true;
            this.txtFilePath.Size = new System.Drawing.Size(380, 20);
            this.txtFilePath.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(154, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Select Polynom Input File Path:";
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(562, 23);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(38, 20);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnDoInstruction
            // 
            this.btnDoInstruction.Location = new System.Drawing.Point(212, 50);
            this.btnDoInstruction.Name = "btnDoInstruction";
            this.btnDoInstruction.Size = new System.Drawing.Size(264, 55);
            this.btnDoInstruction.TabIndex = 3;
            this.btnDoInstruction.Text = "Do Instruction";
            this.btnDoInstruction.UseVisualStyleBackColor = true;
            this.btnDoInstruction.Click += new System.EventHandler(this.btnDoInstruction_Click);
            // 
            // lstResult
            // 
            this.lstResult.Font = new System.Drawing.Font("Titr", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lstResult.FormattingEnabled = true;
            this.lstResult.ItemHeight = 33;
            this.lstResult.Location = new System.Drawing.Point(98, 122);
            this.lstResult.Name = "lstResult";
            this.lstResult.Size = new System.Drawing.Size(482, 202);
            this.lstResult.TabIndex = 4;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(212, 354);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(264, 55);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "Save Output";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // MainFomr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(704, 467);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.lstResult);
            this.Controls.Add(this.btnDoInstruction);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtFilePath);
            this.Name = "MainFomr";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Multi Variate Polynom";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
