/*
 * Builds a Windows Forms window in code and connects it to the static MotionCalc class, which
 * holds the units, limits, inputs, results and error text that the form reads and writes. The
 * constructor lays out six input boxes, a unit choice, two buttons and a five-row grid of treble
 * and bass result labels. It then calls SetUnits so the limits match the checked unit. Calculate
 * resets MotionCalc, parses each box through ReadInput into a MotionCalc field, sets a data-OK
 * flag for each side, runs CalculateHammerMotion when either side is usable, and shows the results
 * and collected errors. Clear resets MotionCalc and blanks the results but leaves the inputs.
 */
namespace HammerMotionCalculator
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Main window: checks each input against the limits of the chosen units, reads the valid
    /// ones into MotionCalc and shows the treble and bass results.
    /// </summary>
    public class HammerMotionCalculator : Form
    {
        private TextBox txtShankHeight;
        private TextBox txtShankLength;
        private TextBox txtBlowDistance;
        private TextBox txtStringHeightTreble;
        private TextBox txtStringHeightBass;
        private TextBox txtRakeAngle;
        private RadioButton rdoInches;
        private RadioButton rdoMillimeters;
        private Button btnCalculate;
        private Button btnClear;
        private Label lblErrors;
        /// <summary>
        /// One label per result row for each side, filled by the constructor loop in the order of
        /// strResultNames. ShowResults passes its values in the same order, so the two lists must
        /// change together.
        /// </summary>
        private Label[] lblResultsT = new Label[5];
        private Label[] lblResultsB = new Label[5];

        public HammerMotionCalculator()
        {
            Text = "Hammer Motion Calculator";
            ClientSize = new Size(460, 470);
            txtShankHeight = AddInput("ShankHeight", "Shank Height", 12);
            txtShankLength = AddInput("ShankLength", "Shank Length", 40);
            txtBlowDistance = AddInput("BlowDistance", "Blow Distance", 68);
            txtStringHeightTreble = AddInput("StringHeightTreble", "String Height Treble", 96);
            txtStringHeightBass = AddInput("StringHeightBass", "String Height Bass", 124);
            txtRakeAngle = AddInput("RakeAngle", "Rake Angle (degrees)", 152);
            // The rake angle starts at 90 degrees, so a user who leaves it alone passes the 0 to
            // 180 check.
            txtRakeAngle.Text = "90";

            rdoInches = AddControl<RadioButton>("rdoInches", "Inches", 290, 12, 150);
            rdoMillimeters = AddControl<RadioButton>("rdoMillimeters", "Millimeters", 290, 40, 150);
            // Checked is set before the handler is attached, so this raises no SetUnits call; the
            // call at the end of the constructor covers the start state.
            rdoInches.Checked = true;
            // Only rdoInches is handled. In one container, checking either button unchecks the
            // other, and this button's CheckedChanged fires both when it gains and when it loses
            // its check.
            rdoInches.CheckedChanged += (sender, e) => SetUnits();
            btnCalculate = AddControl<Button>("btnCalculate", "Calculate", 290, 96, 100);
            btnCalculate.Click += btnCalculate_Click;
            btnClear = AddControl<Button>("btnClear", "Clear", 290, 124, 100);
            btnClear.Click += btnClear_Click;

            AddControl<Label>("lblTreble", "Treble", 200, 190, 110);
            AddControl<Label>("lblBass", "Bass", 320, 190, 110);
            // Row captions. With spaces removed they also form the label names, so "Hammer Front
            // To Back" gives lblHammerFrontToBackT and lblHammerFrontToBackB, which the tests look
            // up by name.
            string[] strResultNames = { "Bore Length", "Shank Length", "Shank Upper Lever Arm", "Hammer Height At Rest", "Hammer Front To Back" };
            for (int i = 0; i < strResultNames.Length; i++)
            {
                string strName = strResultNames[i].Replace(" ", "");
                // Rows sit 24 pixels apart starting at 215, so the fifth row starts at 311 and
                // ends above the error label at 345.
                AddControl<Label>("lbl" + strName, strResultNames[i], 12, 215 + 24 * i, 180);
                lblResultsT[i] = AddControl<Label>("lbl" + strName + "T", "", 200, 215 + 24 * i, 110);
                lblResultsB[i] = AddControl<Label>("lbl" + strName + "B", "", 320, 215 + 24 * i, 110);
            }

            lblErrors = AddControl<Label>("lblErrors", "", 12, 345, 436);
            // AddControl gives every control a height of 24, so the error label is made taller to
            // hold several messages; it reaches 460 of the 470-pixel client height.
            lblErrors.Height = 115;
            lblErrors.ForeColor = Color.DarkRed;
            // Copies the inch limits into MotionCalc before any click, because the handler did not
            // run when rdoInches was checked above.
            SetUnits();
        }

        /// <summary>
        /// Adds a control with its name, text and place on the window.
        /// </summary>
        private T AddControl<T>(string strName, string strText, int intLeft, int intTop, int intWidth) where T : Control, new()
        {
            T ctlNew = new T();
            ctlNew.Name = strName;
            ctlNew.Text = strText;
            // Every control gets the same height of 24; callers that need another height change it
            // afterwards.
            ctlNew.SetBounds(intLeft, intTop, intWidth, 24);
            Controls.Add(ctlNew);
            return ctlNew;
        }

        /// <summary>
        /// Adds an input: its label and a text box named txt plus strName.
        /// </summary>
        private TextBox AddInput(string strName, string strCaption, int intTop)
        {
            AddControl<Label>("lbl" + strName, strCaption, 12, intTop + 3, 150);
            // The label sits 3 pixels lower than the box so that its text lines up with the box's
            // text.
            return AddControl<TextBox>("txt" + strName, "", 170, intTop, 90);
        }

        /// <summary>
        /// Sets MotionCalc's display units and input limits for the checked radio button; the
        /// millimetre limits are the inch ones times 25.4, the rake angle is 0 to 180 degrees in both.
        /// </summary>
        private void SetUnits()
        {
            bool blnInches = rdoInches.Checked;
            // Only the upper limits change with the unit. The lower limits are read from
            // MotionCalc fields this method does not set, and values already typed are not
            // converted, so 127 read in inches fails the 10-inch limit.
            MotionCalc.strDisplayUnits = blnInches ? "in" : "mm";
            MotionCalc.dblShankHeightUpperLimit = blnInches ? 10 : 254;
            MotionCalc.dblShankLengthUpperLimit = blnInches ? 10 : 254;
            MotionCalc.dblBlowDistanceUpperLimit = blnInches ? 3 : 76.2;
            MotionCalc.dblStringHeightTUpperLimit = blnInches ? 12 : 304.8;
            MotionCalc.dblStringHeightBUpperLimit = blnInches ? 12 : 304.8;
            MotionCalc.dblRakeAngleLowerLimit = 0;
            MotionCalc.dblRakeAngleUpperLimit = 180;
        }

        /// <summary>
        /// Checks one box: empty or not a number adds to strNotNumericError, outside the limits
        /// adds to strOutOfRangeError, else the number goes into dblValue and the result is true.
        /// </summary>
        private bool ReadInput(TextBox txtInput, string strLabel, double dblLowerLimit, double dblUpperLimit, string strUnits, ref double dblValue)
        {
            double dblInput;
            // An empty or non-numeric box fails here; parsing uses the current culture's number
            // format.
            if (!double.TryParse(txtInput.Text, out dblInput))
            {
                MotionCalc.strNotNumericError += strLabel + " is not a number." + Environment.NewLine;
                return false;
            }
            // Both limits are inclusive: in inches a shank height of exactly 10 passes and 10.01
            // fails. Because it is written as a negated range test, it also rejects NaN, which
            // compares false with everything.
            if (!(dblInput >= dblLowerLimit && dblInput <= dblUpperLimit))
            {
                MotionCalc.strOutOfRangeError += strLabel + " must be between " + dblLowerLimit + " and " + dblUpperLimit + " " + strUnits + "." + Environment.NewLine;
                return false;
            }
            // dblValue changes only on success, so a failing input leaves the MotionCalc field
            // with whatever it held before.
            dblValue = dblInput;
            return true;
        }

        private void btnCalculate_Click(object sender, EventArgs e)
        {
            // Resets MotionCalc before reading. The two error strings are emptied because
            // ReadInput appends to them; without this, messages from earlier clicks would pile up.
            MotionCalc.ClearVars();
            MotionCalc.strNotNumericError = "";
            MotionCalc.strOutOfRangeError = "";
            string strUnits = MotionCalc.strDisplayUnits;
            // All six reads run as separate statements, so every bad box is reported, not just the
            // first. The order of the calls sets the order of the messages within each error list.
            bool blnShankHeightOK = ReadInput(txtShankHeight, "Shank Height", MotionCalc.dblShankHeightLowerLimit, MotionCalc.dblShankHeightUpperLimit, strUnits, ref MotionCalc.dblShankHeight);
            bool blnShankLengthOK = ReadInput(txtShankLength, "Shank Length", MotionCalc.dblShankLengthLowerLimit, MotionCalc.dblShankLengthUpperLimit, strUnits, ref MotionCalc.dblShankLength);
            bool blnBlowDistanceOK = ReadInput(txtBlowDistance, "Blow Distance", MotionCalc.dblBlowDistanceLowerLimit, MotionCalc.dblBlowDistanceUpperLimit, strUnits, ref MotionCalc.dblBlowDistance);
            bool blnStringHeightTOK = ReadInput(txtStringHeightTreble, "String Height Treble", MotionCalc.dblStringHeightTLowerLimit, MotionCalc.dblStringHeightTUpperLimit, strUnits, ref MotionCalc.dblStringHeightT);
            bool blnStringHeightBOK = ReadInput(txtStringHeightBass, "String Height Bass", MotionCalc.dblStringHeightBLowerLimit, MotionCalc.dblStringHeightBUpperLimit, strUnits, ref MotionCalc.dblStringHeightB);
            bool blnRakeAngleOK = ReadInput(txtRakeAngle, "Rake Angle", MotionCalc.dblRakeAngleLowerLimit, MotionCalc.dblRakeAngleUpperLimit, "degrees", ref MotionCalc.dblRakeAngle);

            // Both sides need the four shared inputs, and each side also needs its own string
            // height, so a bad bass string height alone still lets the treble results show.
            bool blnSharedDataOK = blnShankHeightOK && blnShankLengthOK && blnBlowDistanceOK && blnRakeAngleOK;
            MotionCalc.blnTrebleDataOK = blnSharedDataOK && blnStringHeightTOK;
            MotionCalc.blnBassDataOK = blnSharedDataOK && blnStringHeightBOK;
            // CalculateHammerMotion runs when at least one side is usable; ShowResults then blanks
            // the side whose flag is false.
            if (MotionCalc.blnTrebleDataOK || MotionCalc.blnBassDataOK)
            {
                MotionCalc.CalculateHammerMotion();
            }
            ShowResults();
            // Not-a-number messages always come before out-of-range ones, whatever the order of
            // the boxes.
            lblErrors.Text = MotionCalc.strNotNumericError + MotionCalc.strOutOfRangeError;
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // The text boxes keep what was typed. The error strings in MotionCalc are not emptied
            // here; they are reset on the next Calculate.
            MotionCalc.ClearVars();
            ShowResults();
            lblErrors.Text = "";
        }

        /// <summary>
        /// Shows each side's results as 0.000 and the units, or blanks where its data-OK flag is false.
        /// </summary>
        private void ShowResults()
        {
            ShowSide(lblResultsT, MotionCalc.blnTrebleDataOK, new double[] { MotionCalc.dblBoreLengthT, MotionCalc.dblCalcShankLengthT, MotionCalc.dblShankUpperLeverArmT, MotionCalc.dblHammerHeightAtRestT, MotionCalc.dblHammerFrontToBackT });
            ShowSide(lblResultsB, MotionCalc.blnBassDataOK, new double[] { MotionCalc.dblBoreLengthB, MotionCalc.dblCalcShankLengthB, MotionCalc.dblShankUpperLeverArmB, MotionCalc.dblHammerHeightAtRestB, MotionCalc.dblHammerFrontToBackB });
        }

        private void ShowSide(Label[] lblResults, bool blnDataOK, double[] dblResults)
        {
            for (int i = 0; i < lblResults.Length; i++)
            {
                // Each value is rounded to three decimals with the current culture's decimal
                // separator, then the unit is added, so 0.3794 becomes "0.379 in". dblResults must
                // be at least as long as lblResults.
                lblResults[i].Text = blnDataOK ? dblResults[i].ToString("0.000") + " " + MotionCalc.strDisplayUnits : "";
            }
        }
    }
}
