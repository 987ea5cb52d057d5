using System;
using System.Collections.Generic;
using System.Data;
using ClsSTC_GLB;

namespace ATW_System
{
    /// <summary>
    /// The Solution screen's calculation: loads, heat-pump capacities, running energy and cost,
    /// and the solution table. The inputs are strings as the form sets them: the boxes in display
    /// units, the town's temperatures and the preference's values in standard units. Every table
    /// holds standard units (deg C, kW, kWh).
    /// </summary>
    public class ATW_Capacity
    {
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

        private UnitConversion UC = new UnitConversion();
        // The season's running cost per ATW_ID (index 0 heating, 1 cooling), summed over the hour
        // bins with the tariff of each bin; the T_HP_Add tables keep no cost.
        private Dictionary<int, double>[] gd_EnCost = { new Dictionary<int, double>(), new Dictionary<int, double>() };

        #region "Load"
        /// <summary>
        /// One row per 1 K from the coldest outdoor temperature up to the zero-load temperature:
        /// the load falls on a straight line from the required capacity to 0, the flow
        /// temperature from the high to the low water temperature.
        /// </summary>
        public void Make_HeatingLoad_Capa()
        {
            HeatingLoadTable = Make_LoadTable(STC_GLB.Cnvrt_Double(Outside_TempMin), STC_GLB.Cnvrt_Double(ZeroLoad_Outside_Temp_H),
                UC.CnvertStdCapacity(ReqiredHCapa), 0, UC.CnvertStdTemperature(WaterTempMax), UC.CnvertStdTemperature(WaterTempMin));
        }

        /// <summary>
        /// From the zero-load temperature up to the hottest outdoor temperature: the load rises
        /// from 0 to the required cooling capacity while the flow temperature falls from the high
        /// to the low cooling water temperature.
        /// </summary>
        public void Make_CoolingLoad_Capa()
        {
            CoolingLoadTable = Make_LoadTable(STC_GLB.Cnvrt_Double(ZeroLoad_Outside_Temp_C), STC_GLB.Cnvrt_Double(Outside_TempMax),
                0, UC.CnvertStdCapacity(ReqiredCCapa), UC.CnvertStdTemperature(WaterTempMax_Cooling), UC.CnvertStdTemperature(WaterTempMin_Cooling));
        }

        private DataTable Make_LoadTable(double pd_Temp0, double pd_Temp1, double pd_Load0, double pd_Load1, double pd_Flow0, double pd_Flow1)
        {
            DataTable ldt = new DataTable();
            ldt.Columns.Add("OutTemp", typeof(double));
            ldt.Columns.Add("HLoad", typeof(double));
            ldt.Columns.Add("FlowTemp", typeof(double));
            // Both ends get a row, also when the range is not a whole number of kelvins.
            for (double ld_Temp = pd_Temp0; ; ld_Temp = Math.Min(ld_Temp + 1, pd_Temp1))
            {
                ldt.Rows.Add(ld_Temp, STC_GLB.LineApproximation(pd_Temp0, pd_Temp1, pd_Load0, pd_Load1, ld_Temp),
                    STC_GLB.LineApproximation(pd_Temp0, pd_Temp1, pd_Flow0, pd_Flow1, ld_Temp));
                if (ld_Temp >= pd_Temp1) break;
            }
            return ldt;
        }
        #endregion

        #region "Heat-pump capacity"
        public void Make_HP_HCapaTable(string ps_Outdoor_ID, string ps_ATW_ID) { Make_HP_CapaTable(0, false, ps_Outdoor_ID, ps_ATW_ID); }
        public void Make_HP_HCapaTable_Min(string ps_Outdoor_ID, string ps_ATW_ID) { Make_HP_CapaTable(0, true, ps_Outdoor_ID, ps_ATW_ID); }
        public void Make_HP_CCapaTable(string ps_Outdoor_ID, string ps_ATW_ID) { Make_HP_CapaTable(1, false, ps_Outdoor_ID, ps_ATW_ID); }
        public void Make_HP_CCapaTable_Min(string ps_Outdoor_ID, string ps_ATW_ID) { Make_HP_CapaTable(1, true, ps_Outdoor_ID, ps_ATW_ID); }

        /// <summary>
        /// Appends one row per load row for the combination: the heat pump's capacity and COP at
        /// that outdoor and flow temperature, the backup heater's share of the load the heat pump
        /// leaves (heating only; a monobloc has no hydraulic unit and so no heater) and the system
        /// capacity. A unit with a minimum-load table runs at its minimum-load COP where the load
        /// is below its minimum capacity. Kind 0 heating, 1 cooling.
        /// </summary>
        private void Make_HP_CapaTable(int pi_Kind, bool pb_Min, string ps_Outdoor_ID, string ps_ATW_ID)
        {
            DataTable ldt_Capa = pi_Kind == 0 ? HP_HcapaTbl : HP_CcapaTbl;
            if (ldt_Capa == null)
            {
                ldt_Capa = new DataTable();
                ldt_Capa.Columns.Add("ATW_ID", typeof(int));
                ldt_Capa.Columns.Add("Outdoor_ID", typeof(int));
                foreach (string ls_Col in new[] { "OutTemp", "HLoad", "HCapa", "COP", "HCapa_Min", "COP_Min", "HeaterCapa", "SystemCapa",
                                                  "xOutTemp", "xHLoad", "xHCapa", "xSystemCapa", "xHeaterCapa" })
                    ldt_Capa.Columns.Add(ls_Col, typeof(double));
                if (pi_Kind == 0) HP_HcapaTbl = ldt_Capa; else HP_CcapaTbl = ldt_Capa;
            }

            double ld_Heater = 0;
            if (pi_Kind == 0)
            {
                DataTable ldt_Unit = STC_GLB.mgo_Dba.Get_M_Outdoor_Indoor(ps_ATW_ID);
                if (ldt_Unit.Rows.Count > 0) ld_Heater = STC_GLB.Cnvrt_Double(ldt_Unit.Rows[0]["Heater_Capa"].ToString());
            }

            foreach (DataRow lrow in (pi_Kind == 0 ? HeatingLoadTable : CoolingLoadTable).Rows)
            {
                double ld_Out = (double)lrow["OutTemp"];
                double ld_Load = (double)lrow["HLoad"];
                double[] ld_Capa = new double[2], ld_COP = new double[2];
                if (pb_Min)
                    STC_GLB.mgo_Dba.Get_HeatingActCapacity_Min(pi_Kind, ps_Outdoor_ID, ld_Out, (double)lrow["FlowTemp"], out ld_Capa, out ld_COP);
                else
                {
                    STC_GLB.mgo_Dba.Get_HeatingActCapacity(pi_Kind, ps_Outdoor_ID, ld_Out, (double)lrow["FlowTemp"], out ld_Capa[0], out ld_COP[0]);
                    ld_COP[1] = ld_COP[0];
                }
                ldt_Capa.Rows.Add(STC_GLB.Cnvrt_int(0, ps_ATW_ID), STC_GLB.Cnvrt_int(0, ps_Outdoor_ID), ld_Out, ld_Load,
                    ld_Capa[0], ld_Load < ld_Capa[1] ? ld_COP[1] : ld_COP[0], ld_Capa[1], ld_COP[1],
                    Math.Min(Math.Max(ld_Load - ld_Capa[0], 0), ld_Heater), ld_Capa[0] + ld_Heater);
            }
        }
        #endregion

        #region "Running load"
        /// <summary>
        /// Rebuilds the town's temperature detail, then runs every combination through the
        /// heating season's hour bins into T_HP_AddCapa.
        /// </summary>
        public void Calc_RunningLoad()
        {
            STC_GLB.mgo_Dba.Del_T_Temperature_Detail();
            new CommonModule().make_New_Temperature_Detail_mdb(Utils._dtATWInfo.Rows[0]["Country_Code"].ToString(),
                                                               Utils._dtATWInfo.Rows[0]["Town_Code"].ToString());
            Addtional_HCapacity = Calc_Running(0);
        }

        /// <summary>
        /// The same for the cooling season into T_HP_AddCCapa. It uses the temperature detail that
        /// Calc_RunningLoad built, as OK always runs heating first.
        /// </summary>
        public void Calc_RunningLoad_C()
        {
            Addtional_CCapacity = Calc_Running(1);
        }

        /// <summary>
        /// For each bin (month, outdoor temperature, hours, and whether the tariff is high, the
        /// heat pump is blocked and the night setback is on) and combination: the load on the
        /// load line, taken at a temperature shifted by the setback when it is on; the heat pump
        /// covers what it can unless it is blocked, the backup heater what is left up to its
        /// capacity. Energy is the heat pump's heat over its COP plus the heater's heat; cost
        /// takes the high or low heat-pump and normal tariffs of the preference.
        /// </summary>
        private DataTable Calc_Running(int pi_Kind)
        {
            bool lb_Heat = pi_Kind == 0;
            string ls_HCKind = lb_Heat ? "H" : "C";
            string ls_Country = Utils._dtATWInfo.Rows[0]["Country_Code"].ToString();
            string ls_Town = Utils._dtATWInfo.Rows[0]["Town_Code"].ToString();
            DataRow ldr_Pref = Utils._dtPrefernce.Rows[0];
            DataTable ldt_Capa = lb_Heat ? HP_HcapaTbl : HP_CcapaTbl;
            double ld_Design = STC_GLB.Cnvrt_Double(lb_Heat ? Outside_TempMin : Outside_TempMax);
            double ld_Zero = STC_GLB.Cnvrt_Double(lb_Heat ? ZeroLoad_Outside_Temp_H : ZeroLoad_Outside_Temp_C);
            double ld_Req = UC.CnvertStdCapacity(lb_Heat ? ReqiredHCapa : ReqiredCCapa);
            // Heating with a lower room temperature needs the load of a warmer day; cooling with
            // a higher one that of a cooler day.
            double ld_Setback = STC_GLB.Cnvrt_Double(lb_Heat ? NightSetback_Temp_H : NightSetback_Temp_C) * (lb_Heat ? 1 : -1);

            if (lb_Heat) STC_GLB.mgo_Dba.Del_T_HP_AddCapa(); else STC_GLB.mgo_Dba.Del_T_HP_AddCCapa();
            gd_EnCost[pi_Kind].Clear();

            DataTable ldt_Month = STC_GLB.mgo_Dba.Get_MinTemp_Month(ls_HCKind, ls_Country, ls_Town, ld_Zero);
            if (ldt_Capa != null && ldt_Month.Rows.Count > 0)
            {
                DataTable ldt_Bin = STC_GLB.mgo_Dba.Get_SumTempreture(ls_Country, ls_Town, (int)ldt_Month.Rows[0]["Month"],
                                                                     (int)ldt_Month.Rows[ldt_Month.Rows.Count - 1]["Month"]);
                foreach (DataRow ldr_Comb in ldt_Capa.DefaultView.ToTable(true, "ATW_ID", "Outdoor_ID").Rows)
                {
                    int li_ATW_ID = (int)ldr_Comb["ATW_ID"];
                    DataView ldtV = new DataView(ldt_Capa, "ATW_ID = " + li_ATW_ID, "OutTemp", DataViewRowState.CurrentRows);
                    double ld_Cost = 0;
                    foreach (DataRow ldr_Bin in ldt_Bin.Rows)
                    {
                        double ld_Temp = STC_GLB.Cnvrt_Double(ldr_Bin["Temperature"].ToString());
                        double ld_Hours = STC_GLB.Cnvrt_Double(ldr_Bin["SumHour"].ToString());
                        double ld_LoadTemp = ld_Temp + (STC_GLB.Cnvrt_int(0, ldr_Bin["Dev_NSB"].ToString()) == 1 ? ld_Setback : 0);
                        double ld_Load = STC_GLB.LineApproximation(ld_Design, ld_Zero, ld_Req, 0, ld_LoadTemp);
                        if (ld_Load <= 0 || ld_Hours <= 0) continue;

                        double[] ld_HP = get_CapaAt(ldtV, ld_Temp);
                        double ld_HPCapa = STC_GLB.Cnvrt_int(0, ldr_Bin["Dev_HP"].ToString()) == 1 ? 0 : Math.Min(ld_Load, ld_HP[0]);
                        double ld_COP = ld_Load < ld_HP[2] ? ld_HP[3] : ld_HP[1];
                        double ld_Pwr = ld_COP > 0 ? ld_HPCapa / ld_COP * ld_Hours : 0;
                        double ld_Htr = lb_Heat ? Math.Min(ld_Load - ld_HPCapa, ld_HP[4] - ld_HP[0]) * ld_Hours : 0;
                        bool lb_High = STC_GLB.Cnvrt_int(0, ldr_Bin["Dev_HiLow"].ToString()) == 1;
                        ld_Cost += ld_Pwr * STC_GLB.Cnvrt_Double(ldr_Pref[lb_High ? "Electric_Cost_Hi_HP" : "Electric_Cost_Low_HP"].ToString())
                                 + ld_Htr * STC_GLB.Cnvrt_Double(ldr_Pref[lb_High ? "Electric_Cost_Hi" : "Electric_Cost_Low"].ToString());

                        STC_GLB.mgo_Dba.Ins_T_HP_AddCapa(ls_HCKind, li_ATW_ID, ldr_Comb["Outdoor_ID"], ldr_Bin["Month"], ld_Temp, ld_Hours, ld_Load,
                            ld_HPCapa * ld_Hours, ld_Pwr, ld_Htr, ld_Htr > 0 ? ld_Hours : 0, ld_Pwr + ld_Htr);
                    }
                    gd_EnCost[pi_Kind][li_ATW_ID] = ld_Cost;
                }
            }
            return STC_GLB.mgo_Dba.Get_Total_HP_AddCapa(ls_HCKind, "");
        }

        /// <summary>
        /// HCapa, COP, HCapa_Min, COP_Min and SystemCapa at an outdoor temperature, on the line
        /// through the combination's two rows around it (the end rows outside their range).
        /// </summary>
        private double[] get_CapaAt(DataView pdtV, double pd_Temp)
        {
            int i = 0;
            while (i < pdtV.Count - 2 && (double)pdtV[i + 1]["OutTemp"] < pd_Temp) i++;
            int j = Math.Min(i + 1, pdtV.Count - 1);
            string[] ls_Cols = { "HCapa", "COP", "HCapa_Min", "COP_Min", "SystemCapa" };
            double[] ld_Val = new double[ls_Cols.Length];
            for (int k = 0; k < ls_Cols.Length; k++)
                ld_Val[k] = STC_GLB.LineApproximation((double)pdtV[i]["OutTemp"], (double)pdtV[j]["OutTemp"],
                                                      (double)pdtV[i][ls_Cols[k]], (double)pdtV[j][ls_Cols[k]], pd_Temp);
            return ld_Val;
        }
        #endregion

        #region "Solution table"
        /// <summary>
        /// One row per combination from the season totals Calc_RunningLoad[_C] left: the
        /// heat pump's and the heater's share of the season's load in %, energy, cost, capacity
        /// at the design point, SCOP (heat over energy) and, in the heat-pump application, the
        /// cooling figures. NGFlg 1 marks a combination whose heat pump covers less than the
        /// preference's minimum share or whose system cannot meet a design load.
        /// </summary>
        public void Make_SolutionTable()
        {
            TotalCapacity = new DataTable();
            TotalCapacity.Columns.Add("ATW_ID", typeof(int));
            TotalCapacity.Columns.Add("OutDR_Name", typeof(string));
            TotalCapacity.Columns.Add("INDR_Name", typeof(string));
            foreach (string ls_Col in new[] { "HP_H", "BHU", "EnCus_H", "xEnCus_H", "EnCost_H", "SpCap_H", "xSpCap_H", "SCOP", "Ht_Load", "Hter_Hr",
                                              "HP_C", "EnCus_C", "xEnCus_C", "EnCost_C", "SpCap_C", "xSpCap_C", "AnEER" })
                TotalCapacity.Columns.Add(ls_Col, typeof(double));
            TotalCapacity.Columns.Add("NGFlg", typeof(int));
            if (HP_HcapaTbl == null) return;

            int li_Brand = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
            string ls_Brand = li_Brand == (int)GC.iBrand.PELVITIA ? "_F" : li_Brand == (int)GC.iBrand.PELVITIA_General ? "_G" : "_X";
            double ld_MinPcnt = STC_GLB.Cnvrt_Double(Utils._dtPrefernce.Rows[0]["Min_Pcnt_HP"].ToString());

            foreach (DataRow ldr_Comb in HP_HcapaTbl.DefaultView.ToTable(true, "ATW_ID").Rows)
            {
                int li_ATW_ID = (int)ldr_Comb["ATW_ID"];
                DataRow ldr = TotalCapacity.NewRow();
                ldr["ATW_ID"] = li_ATW_ID;
                DataTable ldt_Unit = STC_GLB.mgo_Dba.Get_M_Outdoor_Indoor(li_ATW_ID.ToString());
                if (ldt_Unit.Rows.Count > 0)
                {
                    ldr["OutDR_Name"] = ldt_Unit.Rows[0]["OutDR_Name" + ls_Brand];
                    ldr["INDR_Name"] = ldt_Unit.Rows[0]["INDR_Name" + ls_Brand];
                }

                // Heating: the design point is the coldest row.
                DataRow ldr_Design = HP_HcapaTbl.Select("ATW_ID = " + li_ATW_ID, "OutTemp")[0];
                double[] ld_Sum = Set_SeasonFigures(ldr, "_H", Addtional_HCapacity, li_ATW_ID, 0, (double)ldr_Design["HCapa"]);
                ldr["BHU"] = Utils.RoundNumber(ld_Sum[1] > 0 ? ld_Sum[2] / ld_Sum[1] * 100 : 0, 1);
                ldr["SCOP"] = Utils.RoundNumber(ld_Sum[3] > 0 ? (ld_Sum[0] + ld_Sum[2]) / ld_Sum[3] : 0, 2);
                ldr["Ht_Load"] = ld_Sum[1];
                ldr["Hter_Hr"] = ld_Sum[4];
                bool lb_NG = (double)ldr["HP_H"] < ld_MinPcnt || (double)ldr_Design["SystemCapa"] < (double)ldr_Design["HLoad"];

                // Cooling: the design point is the hottest row.
                if (Application == 1 && HP_CcapaTbl != null)
                {
                    DataRow[] ldr_Cool = HP_CcapaTbl.Select("ATW_ID = " + li_ATW_ID, "OutTemp Desc");
                    if (ldr_Cool.Length > 0)
                    {
                        ld_Sum = Set_SeasonFigures(ldr, "_C", Addtional_CCapacity, li_ATW_ID, 1, (double)ldr_Cool[0]["HCapa"]);
                        ldr["AnEER"] = Utils.RoundNumber(ld_Sum[3] > 0 ? ld_Sum[0] / ld_Sum[3] : 0, 2);
                        lb_NG = lb_NG || (double)ldr_Cool[0]["HCapa"] < (double)ldr_Cool[0]["HLoad"];
                    }
                }
                ldr["NGFlg"] = lb_NG ? 1 : 0;
                TotalCapacity.Rows.Add(ldr);
            }
        }

        /// <summary>
        /// Writes the HP, EnCus, EnCost and SpCap columns of one season and returns its totals:
        /// heat-pump heat, load, heater heat, energy and heater hours.
        /// </summary>
        private double[] Set_SeasonFigures(DataRow pdr, string ps_Sfx, DataTable pdt_Total, int pi_ATW_ID, int pi_Kind, double pd_SpCap)
        {
            double[] ld_Sum = new double[5];
            DataRow[] ldr_Total = pdt_Total.Select("ATW_ID = " + pi_ATW_ID);
            if (ldr_Total.Length > 0)
            {
                string[] ls_Cols = { "ttl_SumHP_Capa", "Sum_Load", "ttl_Sum_Htr_Capa", "Sum_EnCus", "ttl_Sum_Htr_Hr" };
                for (int k = 0; k < ls_Cols.Length; k++)
                    ld_Sum[k] = STC_GLB.Cnvrt_Double(ldr_Total[0][ls_Cols[k]].ToString());
            }
            double ld_Cost;
            gd_EnCost[pi_Kind].TryGetValue(pi_ATW_ID, out ld_Cost);

            pdr["HP" + ps_Sfx] = Utils.RoundNumber(ld_Sum[1] > 0 ? ld_Sum[0] / ld_Sum[1] * 100 : 0, 1);
            pdr["EnCus" + ps_Sfx] = ld_Sum[3];
            pdr["xEnCus" + ps_Sfx] = STC_GLB.Cnvrt_Double(UC.CnvertActEnergy(ld_Sum[3]));
            pdr["EnCost" + ps_Sfx] = Utils.RoundNumber(ld_Cost, 2);
            pdr["SpCap" + ps_Sfx] = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, pd_SpCap);
            pdr["xSpCap" + ps_Sfx] = STC_GLB.Cnvrt_Double(UC.CnvertActCapacity(pd_SpCap));
            return ld_Sum;
        }
        #endregion
    }
}
