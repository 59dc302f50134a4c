/*
 * Sends activity log records to a web service, filling the other fields from the static FLNAME,
 * POSITION, DEPARTMENT and PLACE, which stay empty until set. The one-argument overload blocks
 * until the service answers and sends an empty detail; the two-argument overload returns at once.
 * Exceptions from either call are swallowed.
 */
using System;
using System.Web;
using DemoTree.WS_CBD;

namespace DemoTree
{
    class GlobalAccess
    {
        private WS_CBD.WS_CBD _wsCBD = new WS_CBD.WS_CBD();

        public static string FLNAME = "";
        public static string POSITION = "";
        public static string DEPARTMENT = "";
        public static string PLACE = "";

        private void saveCBDLogCompleted(object sender, saveCBDLogCompletedEventArgs args)
        {
        }

        public void saveCBDLog(string inActivity)
        {
            try
            {
                // Removing before adding keeps exactly one handler subscribed, however often this
                // method is called.
                _wsCBD.saveCBDLogCompleted -= new saveCBDLogCompletedEventHandler(saveCBDLogCompleted);
                _wsCBD.saveCBDLogCompleted += new saveCBDLogCompletedEventHandler(saveCBDLogCompleted);
                // Waits for the service's answer, so the record is sent before the program ends;
                // a refused connection is caught below.
                _wsCBD.saveCBDLog(PLACE, FLNAME, inActivity, "", DEPARTMENT, POSITION);
            }
            catch (Exception){ }
        }

        public void saveCBDLog(string inActivity, string inDetail)
        {
            try
            {
                // The completed event fires once the asynchronous call finishes.
                _wsCBD.saveCBDLogCompleted -= new saveCBDLogCompletedEventHandler(saveCBDLogCompleted);
                _wsCBD.saveCBDLogCompleted += new saveCBDLogCompletedEventHandler(saveCBDLogCompleted);
                _wsCBD.saveCBDLogAsync(PLACE, FLNAME, inActivity, inDetail, DEPARTMENT, POSITION);
            }
            catch (Exception) { }
        }
    }
}
