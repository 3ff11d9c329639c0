/*
 * Runs xUnit tests against the real form and against MotionCalc directly. Helpers create and show
 * the form, find a control by name among its direct children, and fill all six boxes before
 * pressing Calculate, so each form test goes through the same path as a user. Because MotionCalc
 * is static and shared, test parallelization is switched off for the assembly. Each test sets
 * every input it depends on instead of relying on what an earlier test left behind.
 */
using System;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HammerMotionCalculator
{
    /// <summary>
    /// Drives the form as Program.Main creates it, and MotionCalc; MotionCalc is static, so every
    /// test sets each input it reads and the tests run one at a time.
    /// </summary>
    public class HammerMotionCalculatorTests
    {
        private static HammerMotionCalculator ShowForm()
        {
            HammerMotionCalculator frmMain = new HammerMotionCalculator();
            // Showing the form makes its buttons visible and selectable, which Button.PerformClick
            // needs before it raises Click.
            frmMain.Show();
            return frmMain;
        }

        private static Control Find(Form frmMain, string strName)
        {
            // Searches only the form's own controls, which works because the constructor adds
            // every control directly to the form. A name with no match gives an empty array, and
            // the [0] then throws IndexOutOfRangeException.
            return frmMain.Controls.Find(strName, false)[0];
        }

        /// <summary>
        /// Types shank height, shank length, blow distance, both string heights and rake angle,
        /// then presses Calculate.
        /// </summary>
        private static void Calculate(Form frmMain, params string[] strInputs)
        {
            // strInputs must hold at least six strings in this box order; a shorter array throws
            // before Calculate is pressed.
            string[] strBoxes = { "txtShankHeight", "txtShankLength", "txtBlowDistance", "txtStringHeightTreble", "txtStringHeightBass", "txtRakeAngle" };
            for (int i = 0; i < strBoxes.Length; i++)
            {
                Find(frmMain, strBoxes[i]).Text = strInputs[i];
            }
            ((Button)Find(frmMain, "btnCalculate")).PerformClick();
        }

        [Fact]
        public void StartOpensTheMainWindowInInches()
        {
            using (HammerMotionCalculator frmMain = ShowForm())
            {
                Assert.Equal("Hammer Motion Calculator", frmMain.Text);
                Assert.Equal("90", Find(frmMain, "txtRakeAngle").Text);
                Assert.True(((RadioButton)Find(frmMain, "rdoInches")).Checked);
                Assert.Equal("in", MotionCalc.strDisplayUnits);
                // Result labels are created with empty text, so nothing shows until Calculate
                // runs.
                Assert.Equal("", Find(frmMain, "lblHammerFrontToBackT").Text);
            }
        }

        [Fact]
        public void CalculateShowsTrebleAndBassResults()
        {
            using (HammerMotionCalculator frmMain = ShowForm())
            {
                // Inches at rake 90: treble string height 7 and bass 6.5 change only their own
                // side's results. Bore length is 2.000 against 1.500 and height at rest is 5.250
                // against 4.750, while shank length stays 5.000 on both sides.
                Calculate(frmMain, "5", "5", "1.75", "7", "6.5", "90");
                Assert.Equal("2.000 in", Find(frmMain, "lblBoreLengthT").Text);
                Assert.Equal("5.000 in", Find(frmMain, "lblShankLengthT").Text);
                Assert.Equal("5.385 in", Find(frmMain, "lblShankUpperLeverArmT").Text);
                Assert.Equal("5.250 in", Find(frmMain, "lblHammerHeightAtRestT").Text);
                Assert.Equal("0.379 in", Find(frmMain, "lblHammerFrontToBackT").Text);
                Assert.Equal("1.500 in", Find(frmMain, "lblBoreLengthB").Text);
                Assert.Equal("5.000 in", Find(frmMain, "lblShankLengthB").Text);
                Assert.Equal("5.220 in", Find(frmMain, "lblShankUpperLeverArmB").Text);
                Assert.Equal("4.750 in", Find(frmMain, "lblHammerHeightAtRestB").Text);
                Assert.Equal("0.214 in", Find(frmMain, "lblHammerFrontToBackB").Text);
                // With every input valid, both error strings are empty, so the label is blank.
                Assert.Equal("", Find(frmMain, "lblErrors").Text);
            }
        }

        [Fact]
        public void RakeAngleAndRestHeightBranches()
        {
            // Sets MotionCalc's inputs directly, skipping the form and its range checks, to
            // exercise the rake angle cases.
            MotionCalc.dblShankHeight = 5;
            MotionCalc.dblShankLength = 5;
            MotionCalc.dblBlowDistance = 1.75;
            MotionCalc.dblStringHeightT = 7;
            MotionCalc.dblStringHeightB = 6.5;
            MotionCalc.dblRakeAngle = 60;
            MotionCalc.CalculateHammerMotion();
            // At 60 and 120 degrees, the calculated shank length lands 1.155 below and above the 5
            // it has at 90.
            Assert.Equal(3.845, MotionCalc.dblCalcShankLengthT, 3);
            Assert.Equal(4.334, MotionCalc.dblShankUpperLeverArmT, 3);
            Assert.Equal(0.482, MotionCalc.dblHammerFrontToBackT, 3);

            MotionCalc.dblRakeAngle = 120;
            MotionCalc.CalculateHammerMotion();
            Assert.Equal(6.155, MotionCalc.dblCalcShankLengthT, 3);
            Assert.Equal(6.472, MotionCalc.dblShankUpperLeverArmT, 3);
            Assert.Equal(0.312, MotionCalc.dblHammerFrontToBackT, 3);

            MotionCalc.dblRakeAngle = 90;
            MotionCalc.dblBlowDistance = 2;
            MotionCalc.CalculateHammerMotion();
            // Raising the blow distance from 1.75 to 2 at 90 degrees moves front-to-back from the
            // 0.379 seen in the form test to 0.385.
            Assert.Equal(0.385, MotionCalc.dblHammerFrontToBackT, 3);

            // A 1-inch shank with a 3-inch blow and string height 6 produces NaN rather than an
            // exception.
            MotionCalc.dblShankLength = 1;
            MotionCalc.dblStringHeightT = 6;
            MotionCalc.dblBlowDistance = 3;
            MotionCalc.CalculateHammerMotion();
            Assert.True(double.IsNaN(MotionCalc.dblHammerFrontToBackT));
        }

        [Fact]
        public void MillimetersSetUnitsAndLimits()
        {
            using (HammerMotionCalculator frmMain = ShowForm())
            {
                ((RadioButton)Find(frmMain, "rdoMillimeters")).Checked = true;
                // The inputs are the inch case from CalculateShowsTrebleAndBassResults multiplied
                // by 25.4, and 9.636 mm is that test's 0.379 in scaled the same way.
                Calculate(frmMain, "127", "127", "44.45", "177.8", "165.1", "90");
                Assert.Equal("mm", MotionCalc.strDisplayUnits);
                Assert.Equal("9.636 mm", Find(frmMain, "lblHammerFrontToBackT").Text);

                ((RadioButton)Find(frmMain, "rdoInches")).Checked = true;
                ((Button)Find(frmMain, "btnCalculate")).PerformClick();
                // Switching back to inches changes only the limits, not the typed values, so 127
                // now fails the 10-inch shank height limit and the treble side blanks.
                Assert.Contains("Shank Height must be between 0 and 10 in.", Find(frmMain, "lblErrors").Text);
                Assert.Equal("", Find(frmMain, "lblHammerFrontToBackT").Text);
            }
        }

        [Fact]
        public void InvalidInputsShowTheirMessagesAndBlankOnlyTheirSide()
        {
            using (HammerMotionCalculator frmMain = ShowForm())
            {
                // Empty and "abc" both fail parsing, and 200 is outside 0 to 180, so two
                // not-a-number messages and one range message are collected.
                Calculate(frmMain, "", "abc", "1.75", "7", "6.5", "200");
                Assert.Equal("Shank Height is not a number." + Environment.NewLine + "Shank Length is not a number." + Environment.NewLine, MotionCalc.strNotNumericError);
                Assert.Equal("Rake Angle must be between 0 and 180 degrees." + Environment.NewLine, MotionCalc.strOutOfRangeError);
                Assert.Equal(MotionCalc.strNotNumericError + MotionCalc.strOutOfRangeError, Find(frmMain, "lblErrors").Text);
                Assert.Equal("", Find(frmMain, "lblBoreLengthT").Text);

                // Only the bass string height is bad, so the shared inputs pass and the treble
                // side still shows.
                Calculate(frmMain, "5", "5", "1.75", "7", "x", "90");
                Assert.True(MotionCalc.blnTrebleDataOK);
                Assert.False(MotionCalc.blnBassDataOK);
                Assert.Equal("0.379 in", Find(frmMain, "lblHammerFrontToBackT").Text);
                Assert.Equal("", Find(frmMain, "lblHammerFrontToBackB").Text);
                Assert.Equal("String Height Bass is not a number." + Environment.NewLine, Find(frmMain, "lblErrors").Text);
            }
        }

        [Fact]
        public void ClearBlanksResultsAndKeepsInputs()
        {
            using (HammerMotionCalculator frmMain = ShowForm())
            {
                // Bass string height 13 is above the 12-inch limit, so only the treble results
                // exist before Clear.
                Calculate(frmMain, "5", "5", "1.75", "7", "13", "90");
                ((Button)Find(frmMain, "btnClear")).PerformClick();
                Assert.True(MotionCalc.blnVarsCleared);
                Assert.Equal(0, MotionCalc.dblHammerFrontToBackT);
                // The treble label is blank after Clear even though treble was valid, which shows
                // that ClearVars leaves blnTrebleDataOK false.
                Assert.Equal("", Find(frmMain, "lblHammerFrontToBackT").Text);
                Assert.Equal("", Find(frmMain, "lblErrors").Text);
                // Clear resets MotionCalc only; the typed text stays in the boxes.
                Assert.Equal("5", Find(frmMain, "txtShankHeight").Text);
            }
        }

        [Fact]
        public void TriangleHelpersGiveTheirCommentedValues()
        {
            // Angles come back in degrees: sides 5, 4 and 3 give 36.870. Sides 1, 1 and 5 cannot
            // form a triangle and give NaN.
            Assert.Equal(36.870, MotionCalc.CalcAnyAngleFromSides(5, 4, 3), 3);
            Assert.True(double.IsNaN(MotionCalc.CalcAnyAngleFromSides(1, 1, 5)));
            Assert.Equal(5, MotionCalc.CalcHypotenuseWSides(3, 4));
            Assert.Equal(2.309, MotionCalc.CalcHypotenuseWSin(60, 2), 3);
            // A zero-degree angle gives infinity, not an exception.
            Assert.True(double.IsInfinity(MotionCalc.CalcHypotenuseWSin(0, 2)));
            Assert.Equal(1.732, MotionCalc.CalcHypotenuseWTan(60, 3), 3);
            Assert.Equal(1.732, MotionCalc.CalcAdjacentWTan(60, 3), 3);
            Assert.Equal(4, MotionCalc.CalcAdjacentWSides(3, 5));
            // Passing the longer side first gives NaN.
            Assert.True(double.IsNaN(MotionCalc.CalcAdjacentWSides(5, 3)));
            Assert.Equal(3, MotionCalc.CalcOppositeWSides(4, 5));
            Assert.Equal(5, MotionCalc.CalcOppositeWSin(30, 10), 3);
            Assert.Equal(1.732, MotionCalc.CalcOppositeWTan(60, 1), 3);
            Assert.Equal(45, MotionCalc.CalcAngleDWTan(2, 2), 3);
            Assert.Equal(90, MotionCalc.CalcAngleDWTan(0, 1), 3);
            Assert.Equal(30, MotionCalc.CalcAngleDWSin(1, 2), 3);
            // A ratio of 3 to 2, which is above 1, gives NaN.
            Assert.True(double.IsNaN(MotionCalc.CalcAngleDWSin(3, 2)));
        }
    }
}
