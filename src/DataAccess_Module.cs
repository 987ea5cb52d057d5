/*
 * Turns lookups made through STC_GLB.mgo_Dba into small results: the message text for an emitter
 * kind, a "Series/Type" string for an outdoor unit, and the removal of controllers that fail an
 * availability check against an outdoor unit. The string lookups read only the first row returned
 * and give an empty string when no row comes back.
 */
using System.Collections.Generic;
using System.Data;

using ClsSTC_GLB;

namespace ATW_System
{
    class DataAccess_Module
    {
        public string Get_Emitter_Name(int pi_Emitter_Kind)
        {
            string ls_result = "";

            DataTable odt = STC_GLB.mgo_Dba.Get_Emitter_Info(pi_Emitter_Kind);

            if (odt.Rows.Count > 0)
            {
                ls_result = odt.Rows[0]["Message"].ToString();
            }

            return ls_result;
        }

        public void Delete_Controller_NotMatched_Outdoor(string ps_Outdoor_ID)
        {
            // Controller IDs are gathered first and deleted only after every row has been checked.
            List<string> golist_del_cntrllr_id = new List<string>();

            DataTable odt_cntrllr = STC_GLB.mgo_Dba.Get_D_Controllers();

            for (int i = 0; i < odt_cntrllr.Rows.Count; i++)
            {
                bool bl_target = STC_GLB.mgo_Dba.IsAvailable_Controller(STC_GLB.Cnvrt_int(0, ps_Outdoor_ID)
                                                                    , STC_GLB.Cnvrt_int(0, odt_cntrllr.Rows[i]["CntrllrID"].ToString()));
                // Every controller row not available for this outdoor unit is marked for deletion.
                if (bl_target == false)
                {
                    golist_del_cntrllr_id.Add(odt_cntrllr.Rows[i]["CntrllrID"].ToString());
                }
            }

            foreach (string item in golist_del_cntrllr_id)
            {
                STC_GLB.mgo_Dba.Del_D_Controllers(item);
            }
        }
        
        public string Outdoor_Series_Type(string ps_Outdoor_ID)
        {
            string ls_result = "";

            DataTable odt_out = STC_GLB.mgo_Dba.Get_M_Outdoor_Series_Type(ps_Outdoor_ID);

            if (odt_out.Rows.Count > 0)
            {
                // Series "A" and Type "B" give "A/B".
                ls_result = odt_out.Rows[0]["Series"].ToString() + "/" + odt_out.Rows[0]["Type"].ToString();
            }

            return ls_result;
        }
    }
}
