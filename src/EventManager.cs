/*
 * Sorts an icon string into groups by comparing it with eleven icon constants. B_CheckFlag is true
 * for the four flag colours, and B_CheckQuestion is true for the question mark, hourglass and
 * check icons. B_CheckOtherCase is true for any non-empty icon that matches none of the constants.
 * An empty string returns false from each method. The class holds no state, so one instance can
 * serve any number of calls.
 */
using System;

namespace DemoTree
{
    class EventManager
    {
       


        #region Flag

        /// <summary>
        /// Icon identifiers compared with ICON_TEXT values, as DT_getCondition does for the hammer.
        /// They must be const to serve as case labels.
        /// </summary>
        private const String S_Icon_RedFlag = "urn:mindjet:FlagRed";
        private const String S_Icon_GreenFlag = "urn:mindjet:FlagGreen";
        private const String S_Icon_YellowFlag = "urn:mindjet:FlagYellow";
        private const String S_Icon_PurpleFlag = "urn:mindjet:FlagPurple";
        private const String S_Icon_Question = "urn:mindjet:QuestionMark";
        private const String S_Icon_SmileySad = "urn:mindjet:SmileySad";
        private const String S_Icon_NoEntry = "urn:mindjet:NoEntry";
        private const String S_Icon_Hammer = "urn:mindjet:JudgeHammer";
        private const String S_Icon_Hourglass = "urn:mindjet:Hourglass";
        private const String S_Icon_Check = "urn:mindjet:Check";
        private const String S_Icon_ArrowRight = "urn:mindjet:ArrowRight";
        #endregion

        public EventManager()
        {


        }

        /// <summary>
        /// A null icon passes the empty check, matches no case and reaches default, so it returns
        /// true here but false from the other two methods.
        /// </summary>
        public Boolean B_CheckOtherCase(String S_Icon)
        {
            if (S_Icon != "")
            {
                switch (S_Icon)
                {
                    // Every known icon, flags and question icons included, returns false here, so
                    // this method never agrees with B_CheckFlag or B_CheckQuestion on a true
                    // result.
                    case S_Icon_RedFlag:
                        {
                            return false;
                        }

                    case S_Icon_GreenFlag:
                        {
                            return false;

                        }
                    case S_Icon_YellowFlag:
                        {
                            return false;
                        }

                    case S_Icon_PurpleFlag:
                        {
                            return false;
                        }

                    case S_Icon_Question:
                        {
                            return false;
                        }

                    case S_Icon_SmileySad:
                        {
                            return false;
                        }


                    case S_Icon_NoEntry:
                        {
                            return false;
                        }

                    case S_Icon_Hammer:
                        {
                            return false;
                        }

                    case S_Icon_Hourglass:
                        {
                            return false;

                        }

                    case S_Icon_Check:
                        {
                            return false;
                        }

                    case S_Icon_ArrowRight:
                        {
                            return false;
                        }

                    default:
                        {
                            return true;
                        }
                }

            }
            // Only the empty string reaches this line.
            return false;
        }


        /// <summary>
        /// SmileySad, NoEntry, Hammer and ArrowRight are known icons, yet they return false from
        /// this method, from B_CheckFlag and from B_CheckOtherCase alike.
        /// </summary>
        public Boolean B_CheckQuestion(String S_Icon)
        {

            if (S_Icon != "")
            {
                switch (S_Icon)
                {

                    case S_Icon_Question:
                        {
                            return true;
                        }


                    case S_Icon_Hourglass:
                        {
                            return true;

                        }
                    case S_Icon_Check:
                        {
                            return true;

                        }

                    default:
                        {
                            return false;
                        }
                }

            }
            else
            {
                return false;
            }

        }


        /// <summary>
        /// Only the four colour flag constants return true; any other icon, null or empty returns
        /// false.
        /// </summary>
        public Boolean B_CheckFlag(String S_Icon)
        {

            if (S_Icon != "")
            {
                switch (S_Icon)
                {
                    case S_Icon_RedFlag:
                        {
                            return true;
                        }

                    case S_Icon_GreenFlag:
                        {
                            return true;

                        }
                    case S_Icon_YellowFlag:
                        {
                            return true;
                        }

                    case S_Icon_PurpleFlag:
                        {
                            return true;
                        }

                    default:
                        {
                            return false;
                        }
                }

            }
            else
            {
                return false;
            }

        }

    }







}
