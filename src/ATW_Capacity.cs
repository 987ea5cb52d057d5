using System;
using System.Data;

namespace ATW_System
{
    /// <summary>
    /// The Solution screen's calculation: loads, heat-pump capacities, running energy and cost,
    /// and the solution table.
    /// </summary>
    public class ATW_Capacity
    {
        private const string cs_Todo = "ATW_Capacity is filled by the calculation issue.";

        public int Application;
        public string Outside_TempMin, Outside_TempMax;
        public string ReqiredHCapa, ReqiredCCapa;
        public string WaterTempMax, WaterTempMin, WaterTempMax_Cooling, WaterTempMin_Cooling;
        public string ZeroLoad_Outside_Temp_H, ZeroLoad_Outside_Temp_C;
        public string NightSetback_Temp_H, NightSetback_Temp_C;
        public DataTable HeatingLoadTable, CoolingLoadTable;
        public DataTable HP_HcapaTbl, HP_CcapaTbl;
        public DataTable Addtional_HCapacity, Addtional_CCapacity;
        public DataTable TotalCapacity;

        public ATW_Capacity() { }

        public void Make_HeatingLoad_Capa() { throw new NotImplementedException(cs_Todo); }
        public void Make_CoolingLoad_Capa() { throw new NotImplementedException(cs_Todo); }
        public void Make_HP_HCapaTable(string ps_Outdoor_ID, string ps_ATW_ID) { throw new NotImplementedException(cs_Todo); }
        public void Make_HP_HCapaTable_Min(string ps_Outdoor_ID, string ps_ATW_ID) { throw new NotImplementedException(cs_Todo); }
        public void Make_HP_CCapaTable(string ps_Outdoor_ID, string ps_ATW_ID) { throw new NotImplementedException(cs_Todo); }
        public void Make_HP_CCapaTable_Min(string ps_Outdoor_ID, string ps_ATW_ID) { throw new NotImplementedException(cs_Todo); }
        public void Calc_RunningLoad() { throw new NotImplementedException(cs_Todo); }
        public void Calc_RunningLoad_C() { throw new NotImplementedException(cs_Todo); }
        public void Make_SolutionTable() { throw new NotImplementedException(cs_Todo); }
    }
}
