namespace HammerMotionCalculator
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Shared state for one calculation: inputs, limits, intermediates and results are all static,
    /// so only one set exists at a time.
    /// </summary>
    public static class MotionCalc
    {
        public static double dblShankHeight = 0;
        public static double dblShankHeightLowerLimit = 0;
        public static double dblShankHeightUpperLimit = 0;
        public static double dblShankLength = 0;
        public static double dblShankLengthLowerLimit = 0;
        public static double dblShankLengthUpperLimit = 0;
        public static double dblBlowDistance = 0;
        public static double dblBlowDistanceLowerLimit = 0;
        public static double dblBlowDistanceUpperLimit = 0;
        public static double dblStringHeightT = 0;
        public static double dblStringHeightTLowerLimit = 0;
        public static double dblStringHeightTUpperLimit = 0;
        public static double dblStringHeightB = 0;
        public static double dblStringHeightBLowerLimit = 0;
        public static double dblStringHeightBUpperLimit = 0;
        /// <summary>
        /// Rake angle defaults to 90 so an untouched value leaves the shank length unchanged.
        /// </summary>
        public static double dblRakeAngle = 90;
        public static double dblRakeAngleLowerLimit = 90;
        public static double dblRakeAngleUpperLimit = 90;
        public static double dblBoreLengthT = 0;
        public static double dblBoreLengthB = 0;
        public static double dblCalcShankLengthT = 0;
        public static double dblCalcShankLengthB = 0;
        public static double dblShankUpperLeverArmT = 0;
        public static double dblShankUpperLeverArmB = 0;
        public static double dblHammerHeightAtRestT = 0;
        public static double dblHammerHeightAtRestB = 0;
        public static double dblHammerFrontToBackT = 0;
        public static double dblHammerFrontToBackB = 0;
        public static string strDisplayUnits = "";
        public static double dblAdj1 = 0;
        public static double dblAdj2 = 0;
        public static double dblAdj3 = 0;
        public static double dblAdj4 = 0;
        public static double dblOpp1 = 0;
        public static double dblOpp2 = 0;
        public static double dblOpp3 = 0;
        public static double dblOpp4 = 0;
        public static double dblHyp1 = 0;
        public static double dblHyp2 = 0;
        public static double dblHyp3 = 0;
        public static double dblHyp4 = 0;
        public static double dblAngle1 = 0;
        public static double dblAngle2 = 0;
        public static double dblAngle3 = 0;
        public static double dblAngle4 = 0;
        public static bool blnBassDataOK = false;
        public static bool blnTrebleDataOK = false;

        // for error handling
        public static string strNotNumericError = "";
        public static string strOutOfRangeError = "";
        public static bool blnVarsCleared = false;

        /// <summary>
        /// Resets every derived value and both data-OK flags, but leaves the inputs and their
        /// limits as they are.
        /// </summary>
        public static void ClearVars()
        {
            dblBoreLengthT = 0;
            dblBoreLengthB = 0;
            dblCalcShankLengthT = 0;
            dblCalcShankLengthB = 0;
            dblShankUpperLeverArmT = 0;
            dblShankUpperLeverArmB = 0;
            dblHammerHeightAtRestT = 0;
            dblHammerHeightAtRestB = 0;
            dblHammerFrontToBackT = 0;
            dblHammerFrontToBackB = 0;
            dblAdj1 = 0;
            dblAdj2 = 0;
            dblAdj3 = 0;
            dblAdj4 = 0;
            dblOpp1 = 0;
            dblOpp2 = 0;
            dblOpp3 = 0;
            dblOpp4 = 0;
            dblHyp1 = 0;
            dblHyp2 = 0;
            dblHyp3 = 0;
            dblHyp4 = 0;
            dblAngle1 = 0;
            dblAngle2 = 0;
            dblAngle3 = 0;
            dblAngle4 = 0;
            blnBassDataOK = false;
            blnTrebleDataOK = false;
            blnVarsCleared = true;
        }

        /// <summary>
        /// Fills the treble (T) and bass (B) results from the static inputs; any exception is
        /// swallowed and leaves the remaining outputs at their earlier values.
        /// </summary>
        public static void CalculateHammerMotion()
        {
            try
            {
                // bore length is everything other than shank height
                dblBoreLengthT = dblStringHeightT - dblShankHeight;
                // Treble and bass share one shank height and blow distance; only the string
                // heights differ.
                dblBoreLengthB = dblStringHeightB - dblShankHeight;

                /* RakeAngle of 90 degrees means no modification of dblShankLength.
                   RakeAngle 0-89 means that the front of the bottle is higher than the rear.
                   RakeAngle 91-180 means that the rear of the bottle is higher than the front. */
                if (dblRakeAngle == 90)
                {
                    // 90 degree rake angle means shankLength is unmodified
                    dblCalcShankLengthT = dblShankLength;
                    dblCalcShankLengthB = dblShankLength;
                }
                else if (dblRakeAngle < 90)
                {
                    // rake angle between 0 and 89 degrees means the front of the bottle is higher than the back
                    dblAngle1 = 90 - (90 - dblRakeAngle);
                    // The angle reduces to the rake angle itself, so with rake 60 and bore 2, hyp
                    // is 2 / sin 60 = 2.309.
                    dblHyp1 = CalcHypotenuseWSin(dblAngle1, dblBoreLengthT);
                    dblHyp2 = CalcHypotenuseWSin(dblAngle1, dblBoreLengthB);
                    // Adjacent of that triangle: sqrt(2.309² - 2²) = 1.155, which is taken off the
                    // shank length.
                    dblAdj1 = CalcAdjacentWSides(dblBoreLengthT, dblHyp1);
                    dblAdj2 = CalcAdjacentWSides(dblBoreLengthB, dblHyp2);
                    dblCalcShankLengthT = dblShankLength - dblAdj1;
                    dblCalcShankLengthB = dblShankLength - dblAdj2;
                }
                else if (dblRakeAngle > 90)
                {
                    // a rake angle between 91 and 180 means that the back of the bottle is higher than the front
                    dblAngle1 = 90 - (dblRakeAngle - 90);
                    // Rake 120 gives 90 - 30 = 60, the same triangle as rake 60, but the adjacent
                    // is added instead.
                    dblHyp1 = CalcHypotenuseWSin(dblAngle1, dblBoreLengthT);
                    dblHyp2 = CalcHypotenuseWSin(dblAngle1, dblBoreLengthB);
                    dblAdj1 = CalcAdjacentWSides(dblBoreLengthT, dblHyp1);
                    dblAdj2 = CalcAdjacentWSides(dblBoreLengthB, dblHyp2);
                    dblCalcShankLengthT = dblShankLength + dblAdj1;
                    dblCalcShankLengthB = dblShankLength + dblAdj2;
                }

                // shank upper lever arm is the hypotenuse of these two sides (in a right triangle)
                dblShankUpperLeverArmT = CalcHypotenuseWSides(dblCalcShankLengthT, dblBoreLengthT);
                dblShankUpperLeverArmB = CalcHypotenuseWSides(dblCalcShankLengthB, dblBoreLengthB);

                // for distance traveled, we need the height of the hammer when at rest
                dblHammerHeightAtRestT = dblStringHeightT - dblBlowDistance;
                // Blow distance is measured down from each string height.
                dblHammerHeightAtRestB = dblStringHeightB - dblBlowDistance;

                // IF the hammer height at rest is the same as the shank height (which can ONLY happen with bass hammers)
                if (dblHammerHeightAtRestT == dblShankHeight)
                {
                    /* because there will be no change in hammer height (and thus no change distance shortening the
                       the shank length), distance traveled is simply the shank upper lever arm length minus the
                       shank length */
                    dblHammerFrontToBackT = dblShankUpperLeverArmT - dblCalcShankLengthT;
                }
                else if (dblHammerHeightAtRestT < dblShankHeight || dblHammerHeightAtRestT > dblShankHeight)
                {
                    /* although the hammer could be higher or lower than the shankHeight,
                       we must use the absolute distance, because the below calculations
                       cannot handle negative distances. */
                    dblOpp1 = Math.Abs(dblShankHeight - dblHammerHeightAtRestT);

                    dblAdj3 = CalcAdjacentWSides(dblOpp1, dblShankUpperLeverArmT);
                    // If the difference exceeds the lever arm, the square root yields NaN and the
                    // result is NaN.
                    dblHammerFrontToBackT = dblAdj3 - dblCalcShankLengthT;
                }

                // do the same for the bass
                // IF the hammer height at rest is the same as the shank height (which can ONLY happen with bass hammers)
                if (dblHammerHeightAtRestB == dblShankHeight)
                {
                    /* because there will be no change in hammer height (and thus no change distance shortening the
                       the shank length), distance traveled is simply the shank upper lever arm length minus the
                       shank length */
                    dblHammerFrontToBackB = dblShankUpperLeverArmB - dblCalcShankLengthB;
                }
                else if (dblHammerHeightAtRestB < dblShankHeight || dblHammerHeightAtRestB > dblShankHeight)
                {
                    /* although the hammer could be higher or lower than the shankHeight,
                       we must use the absolute distance, because the below calculations
                       cannot handle negative distances. */
                    dblOpp2 = Math.Abs(dblShankHeight - dblHammerHeightAtRestB);

                    dblAdj4 = CalcAdjacentWSides(dblOpp2, dblShankUpperLeverArmB);
                    dblHammerFrontToBackB = dblAdj4 - dblCalcShankLengthB;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Law of cosines angle, in degrees, between the hyp and adj sides, opposite dblOpp;
        /// out-of-range ratios give NaN rather than an exception.
        /// </summary>
        public static double CalcAnyAngleFromSides(double dblHyp, double dblAdj, double dblOpp)
        {
            double dblAngleD = 0;
            try
            {
                dblAngleD = Math.Acos((Math.Pow(dblHyp, 2) + Math.Pow(dblAdj, 2) - Math.Pow(dblOpp, 2)) / (2 * (dblHyp * dblAdj))) * 180 / Math.PI;
                return dblAngleD;
            }
            catch (Exception ex)
            {
                Convert.ToString(ex);
                return 0;
            }
        }

        /// <summary>
        /// The result is rounded to single precision, so it carries about 7 significant digits.
        /// </summary>
        public static double CalcHypotenuseWSides(double dblAdj, double dblOpp)
        {
            double dblHyp = 0;
            try
            {
                dblHyp = Math.Sqrt(Math.Pow(dblAdj, 2) + Math.Pow(dblOpp, 2));
                return Convert.ToSingle(dblHyp);
            }
            catch (Exception ex)
            {
                Convert.ToString(ex);
                return dblHyp;
            }
        }

        /// <summary>
        /// Angle in degrees; at 0 the sine is zero and the result is infinity, not an exception.
        /// </summary>
        public static double CalcHypotenuseWSin(double dblAngleD, double dblOpp)
        {
            double dblAngleR = dblAngleD * Math.PI / 180;
            double dblHyp = 0;
            try
            {
                dblHyp = dblOpp / Math.Sin(dblAngleR);
                return dblHyp;
            }
            catch (Exception ex)
            {
                Convert.ToString(ex);
                return 0;
            }
        }

        /// <summary>
        /// Computes adj / tan, which is the opposite side rather than a hypotenuse; angle in
        /// degrees.
        /// </summary>
        public static double CalcHypotenuseWTan(double dblAngleD, double dblAdj)
        {
            double dblAngleR = dblAngleD * Math.PI / 180;
            double dblHyp = 0;
            try
            {
                dblHyp = dblAdj / Math.Tan(dblAngleR);
                return dblHyp;
            }
            catch (Exception ex)
            {
                Convert.ToString(ex);
                return 0;
            }
        }

        /// <summary>
        /// Opposite over tangent of the angle in degrees; at 0 degrees the result is infinity.
        /// </summary>
        public static double CalcAdjacentWTan(double dblAngleD, double dblOpp)
        {
            double dblAngleR = dblAngleD * Math.PI / 180;
            double dblAdj = 0;
            try
            {
                dblAdj = dblOpp / Math.Tan(dblAngleR);
                return dblAdj;
            }
            catch (Exception ex)
            {
                Convert.ToString(ex);
                return dblAdj;
            }
        }

        /// <summary>
        /// Requires hyp at least as long as opp; otherwise Math.Sqrt returns NaN without throwing.
        /// </summary>
        public static double CalcAdjacentWSides(double dblOpp, double dblHyp)
        {
            double dblAdj = 0;
            try
            {
                dblAdj = Math.Sqrt(Math.Pow(dblHyp, 2) - Math.Pow(dblOpp, 2));
                return dblAdj;
            }
            catch (Exception ex)
            {
                Convert.ToString(ex);
                return dblAdj;
            }
        }

        /// <summary>
        /// Same rule as the adjacent version, with the roles of the legs swapped.
        /// </summary>
        public static double CalcOppositeWSides(double dblAdj, double dblHyp)
        {
            double dblOpp = 0;
            try
            {
                dblOpp = Math.Sqrt(Math.Pow(dblHyp, 2) - Math.Pow(dblAdj, 2));
                return dblOpp;
            }
            catch (Exception ex)
            {
                Convert.ToString(ex);
                return dblOpp;
            }
        }

        /// <summary>
        /// Angle in degrees; hyp 10 at 30 degrees gives 5.
        /// </summary>
        public static double CalcOppositeWSin(double dblAngleD, double dblHyp)
        {
            double dblAngleR = dblAngleD * Math.PI / 180;
            double dblOpp = 0;
            try
            {
                dblOpp = dblHyp * Math.Sin(dblAngleR);
                return dblOpp;
            }
            catch (Exception ex)
            {
                Convert.ToString(ex);
                return dblOpp;
            }
        }

        /// <summary>
        /// Angle in degrees; near 90 the tangent grows very large instead of failing.
        /// </summary>
        public static double CalcOppositeWTan(double dblAngleD, double dblAdj)
        {
            double dblAngleR = dblAngleD * Math.PI / 180;
            double dblOpp = 0;
            try
            {
                dblOpp = Math.Tan(dblAngleR) * dblAdj;
                return dblOpp;
            }
            catch (Exception ex)
            {
                Convert.ToString(ex);
                return dblOpp;
            }
        }

        /// <summary>
        /// Result is always within -90 to 90 degrees; adj of 0 gives 90 or -90 through infinity,
        /// not an exception.
        /// </summary>
        public static double CalcAngleDWTan(double dblAdj, double dblOpp)
        {
            double dblAngleR = 0;
            double dblAngleD = 0;
            try
            {
                dblAngleR = Math.Atan(dblOpp / dblAdj);
                dblAngleD = dblAngleR * 180 / Math.PI;
                return dblAngleD;
            }
            catch (Exception ex)
            {
                Convert.ToString(ex);
                return dblAngleD;
            }
        }

        /// <summary>
        /// A ratio above 1 makes Math.Asin return NaN, so the caller must keep opp within hyp.
        /// </summary>
        public static double CalcAngleDWSin(double dblOpp, double dblHyp)
        {
            double dblAngleR = 0;
            double dblAngleD = 0;
            try
            {
                dblAngleR = Math.Asin(dblOpp / dblHyp);
                dblAngleD = dblAngleR * 180 / Math.PI;
                return dblAngleD;
            }
            catch (Exception ex)
            {
                Convert.ToString(ex);
                return dblAngleD;
            }
        }
    }
}
