/*
 * Drives the main window end to end: each case writes an instruction script to a temporary file,
 * puts that path in the path box, clicks the run button and compares the result list box item by
 * item with the expected text. The cases cover load, save, print, arithmetic and its in-place
 * forms, eval, derivatives, division, error messages and the order terms print in.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MultiVarPolyNomPrj.Tests
{
    public class InstructionTests
    {
        /// <summary>
        /// Shared prefix that puts 3x2y-z+5 in p1 and 2x+z in p2 through acc, so the
        /// binary-operation cases start from the same two operands.
        /// </summary>
        const string LoadP1P2 = "load 3x2y-z+5\nsave p1 acc\nload 2x+z\nsave p2 acc\n";

        // Runs an instruction file through the window as Program builds it and returns the list.
        static string[] Run(string instructions)
        {
            // GetTempFileName creates an empty file with a unique name, and the next line
            // overwrites its contents with the script.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, instructions);
            using (MainFomr form = new MainFomr())
            {
                // PerformClick only raises Click when the button can be selected, which requires
                // the form to be visible.
                form.Show();
                form.Controls["txtFilePath"].Text = path;
                ((Button)form.Controls["btnDoInstruction"]).PerformClick();
                // The file is only needed while the click runs, so it is removed before the
                // results are read.
                File.Delete(path);
                // List items are stored as objects, and ToString gives the text each one shows.
                return ((ListBox)form.Controls["lstResult"]).Items.Cast<object>().Select(o => o.ToString()).ToArray();
            }
        }

        [Theory]
        [InlineData("load 3x2y-z+5\nprint acc\nprint p2\nload wyzxz\nprint acc", "3x2y-1z+5|0|wxyz2")]
        [InlineData(LoadP1P2 + "add\nprint acc\nsave acc p1\naddin\nprint acc", "2x+3x2y+5|2x+3x2y+5")]
        [InlineData(LoadP1P2 + "mul\nprint acc\nsave acc p1\nmulin\nprint acc",
            "10x+6x3y+3x2yz-2xz+5z-1z2|10x+6x3y+3x2yz-2xz+5z-1z2")]
        [InlineData(LoadP1P2 + "eval x 2\nprint acc\nsave acc p1\nevalin x 2\nprint acc", "12y-1z+5|12y-1z+5")]
        // A missing argument is reported and words past the second argument are ignored.
        [InlineData(LoadP1P2 + "foo\nprint q\ndiv\ndivin\ndrv\ndrvin\neval x\nevalin\nload\nprint acc p1 p2",
            "Unknown input format!|Bad Var in input!|Invalid Operation|Invalid Operation|Unknown input format!|Unknown input format!|Unknown input format!|Unknown input format!|Unknown input format!|2x+z")]
        [InlineData(LoadP1P2 + "sub\nprint acc\nsave acc p1\nsubin\nprint acc", "-2x+3x2y-2z+5|-2x+3x2y-2z+5")]
        [InlineData("load 3x2y-z+5\nsave p1 acc\nsave m p1\nprint m\nload 2x\nsave p1 m\nprint p1", "3x2y-1z+5|3x2y-1z+5")]
        [InlineData("load x2+x\nsave p1 acc\ndrv x\nprint acc\ndrvin x\nprint acc", "2x+1|2")]
        [InlineData("load 6x2y\nsave p1 acc\nload 2x2\nsave p2 acc\ndiv\nprint acc\nload 4x3y2\nsave p2 acc\nload 8x3y2z\ndivin\nprint acc",
            "3y|2z")]
        // Terms print in CompareTo order whatever order they were loaded or cancelled in.
        [InlineData("load x3+x9+x4+x5+x8+x6+x2+x10\nprint acc\nload -x9-x3+x2+x4+x7-x1+x9-x6\nprint acc",
            "x2+x3+x4+x5+x6+x8+x9+x10|-1x+x2-1x3+x4-1x6+x7")]
        public void InstructionFileListsItsResults(string instructions, string expected)
        {
            // Splitting on '|' gives one expected entry per list line, so the first case expects
            // exactly three items.
            Assert.Equal(expected.Split('|'), Run(instructions));
        }
    }
}
