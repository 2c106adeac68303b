/*
 * Produces Netezza hardware information: SQL text that lists SPAs and SPUs, plus a tree of
 * hardware components annotated with per-component disk-space figures. The two SQL builders only
 * return text for a caller to execute, and their output shape depends on VersionInfo.IsTwinFin and
 * the major version. GetHWComponents opens its own provider and first loads data slices grouped by
 * hardware ID through GetDataSlices. It then reads the component rows and attaches the matching
 * slice collection to each one. When IsTwinFin is false it returns an empty HWComponents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nordemex.MPP.Common;
using System.Data;

namespace Nordemex.MPP.Netezza
{
    public class NetezzaServerInfo
    {
        /// <summary>
        /// Both branches return the same column aliases, so consumers can treat either result
        /// alike. Where the HW_ views lack a value, the query selects the literal text 'NULL',
        /// which is a string and not SQL NULL.
        /// </summary>
        public static string GetObtainSPAsSQL(VersionInfo version)
        {
            if(version.IsTwinFin)
            {
                // The inner join to the SPU count leaves out any SPA with no SPU rows; the
                // left-joined counts go through nvl, so a missing group shows as 0.
                return @"
select spa.HW_SPAID, spa.HW_HWID as ""Hardware ID"", spa.HW_RACKID as ""Rack"", 'NULL' as ""Serial #"",
       'NULL' as ""Hardware Version"", 'NULL' as ""Flash Version"", 'NULL' as ""App Version"",
       'NULL' as ""IP Address"", 'NULL' as ""MAC Address"", 
       nvl(spu.TotalCount, 0) as ""SPUs"", nvl(spuspare.SpareCount, 0) as ""Spares"", 
			 nvl(spufail.FailedCount, 0) as ""Failed SPUs""
  from _V_SPA spa
	join (select HW_SPAID, count(*) as TotalCount
	        from _V_SPU
				 group by HW_SPAID) spu on spu.HW_SPAID = spa.HW_SPAID
	left join (select HW_SPAID, count(*) as SpareCount
	        from _V_SPU
				 where HW_ROLE = 3
				 group by HW_SPAID) spuspare on spuspare.HW_SPAID = spa.HW_SPAID
	left join (select HW_SPAID, count(*) as FailedCount
	        from _V_SPU
				 where HW_STATE = 22
				 group by HW_SPAID) spufail on spufail.HW_SPAID = spa.HW_SPAID
 order by spa.HW_SPAID;";
            }
            else
            {
                return @"
select spa.SF_SPAID, spa.SF_HWID as ""Hardware ID"", spa.SF_RACKID as ""Rack"", spa.SF_SERNUM as ""Serial #"",
       spa.SF_HWVER as ""Hardware Version"", spa.SF_FLASHVER as ""Flash Version"", spa.SF_APPVER as ""App Version"",
       spa.SF_IPADDRTXT as ""IP Address"", spa.SF_MACADDRTXT as ""MAC Address"", nvl(spu.TotalCount, 0) as ""SPUs"",
			 nvl(spuspare.SpareCount, 0) as ""Spares"", nvl(spufail.FailedCount, 0) as ""Failed SPUs""
  from _V_SFI spa
	join (select SP_SPAID, count(*) as TotalCount
	        from _V_SPU
				 group by SP_SPAID) spu on spu.SP_SPAID = spa.SF_SPAID
	left join (select SP_SPAID, count(*) as SpareCount
	        from _V_SPU
				 where SP_ROLE = 3
				 group by SP_SPAID) spuspare on spuspare.SP_SPAID = spa.SF_SPAID
	left join (select SP_SPAID, count(*) as FailedCount
	        from _V_SPU
				 where SP_STATE = 22
				 group by SP_SPAID) spufail on spufail.SP_SPAID = spa.SF_SPAID
 order by spa.SF_SPAID;";
            }
        }

        /// <summary>
        /// The DAC serial column depends on the major version: for Major 7 the query selects the
        /// text 'NULL', and for Major 6 it selects spu.HW_DACSERNUM.
        /// </summary>
        public static string GetObtainSPUsSQL(VersionInfo version)
        {
            if(version.IsTwinFin)
            {
                return string.Format(@"
select spu.HW_SPAID, spu.HW_HWID as ""Hardware ID"", spu.HW_POSITION as ""Position"", spu.HW_SERNUM as ""Serial #"",
       spu.HW_ROLETEXT as ""Role"", 
       spu.HW_STATETEXT as ""State"", 
       spu.HW_TOTALMEMORY as ""Total Memory"", spu.HW_NUMFPGA as ""FPGA Count"", spu.HW_FPGAVER as ""FPGA Version"",
       spu.HW_HWVER as ""Hardware Version"", spu.HW_IPADDRTXT as ""IP Address"", 
			 spu.HW_MACADDRTXT as ""MAC Address"", {0} as ""DAC Serial #"",
       'NULL' as Flash_Version, 'NULL' as ""App Version"",
       'NULL' as ""Disk Serial"", 'NULL' as ""Disk Model""
  from _V_SPU spu
 order by spu.HW_SPAID, spu.HW_POSITION, spu.HW_HWID;", version.Major > 6 ? "'NULL'" : "spu.HW_DACSERNUM");
            }
            else
            {
                // Here the numeric role and state codes are turned into text inside the SQL with
                // CASE; any code not listed falls back to its number cast to varchar(10).
                return @"
select spu.SP_SPAID, spu.SP_HWID as ""Hardware ID"", spu.SP_SLOT as ""Slot"", spu.SP_SERNUM as ""Serial #"", 
       case spu.SP_ROLE when 5 then 'Failed' when 3 then 'Spare' when 1 then 'Active' else cast(spu.SP_ROLE as varchar(10)) end as ""Role"",
			 case spu.SP_STATE when 22 then 'Paused' when 6 then 'Online' else cast(spu.SP_STATE as varchar(10)) end as ""State"",
			 'NULL' as ""Total Memory"", 'NULL' as ""FPGA Count"", 'NULL' as ""FPGA Version"",
       spu.SP_HWVER as ""Hardware Version"", spu.SP_IPADDRTXT as ""IP Address"", 
       spu.SP_MACADDRTXT as ""MAC Address"", 'NULL' as ""DAC Serial #"",
       spu.SP_FLASHVER as ""Flash Version"", spu.SP_APPVER as ""App Version"",
       spu.SP_DISKSERIAL as ""Disk Serial"", spu.SP_DISKMODEL as ""Disk Model""
  from _V_SPU spu
 order by spu.SP_SPAID, spu.SP_SLOT, spu.SP_HWID;";
            }
        }

        /// <summary>
        /// Returns data slices grouped by hardware ID, one DataSlicesInfo collection per hwid
        /// holding a DataSliceInfo for each dsid.
        /// </summary>
        public static Dictionary<int, HWComponents.DataSlicesInfo> GetDataSlices(BaseDataProvider provider, VersionInfo version)
        {
            Dictionary<int, HWComponents.DataSlicesInfo> result = new Dictionary<int, HWComponents.DataSlicesInfo>();
            // The WHERE istrue(isprimary) filter is added only when Major is 5 or lower; for Major
            // 6 and above, {0} becomes an empty string.
            string sql = string.Format(@"
SELECT hwid, dsid, SUM(extent_count) * 3 as total_disk_space_mbytes,
       SUM(extents_used) * 3 as allocated_disk_space_mbytes
FROM _vt_disk_partition
{0}
group by hwid, dsid", version.Major > 5 ? string.Empty : "WHERE istrue(isprimary)");
            using(IDataReader reader = provider.ExecuteReader(sql, CommandType.Text, null))
            {
                while(reader.Read())
                {
                    int hwid = reader.GetInt32(0);
                    // A null dsid becomes 0, while hwid is read directly and must not be null.
                    int dsid = reader.IsDBNull(1) ? 0 : reader.GetInt32(1);
                    long total = DatabaseUtils.GetLong(reader, 2, 0);
                    long used = DatabaseUtils.GetLong(reader, 3, 0);
                    HWComponents.DataSliceInfo dsInfo = new HWComponents.DataSliceInfo(dsid, hwid, total, used);
                    HWComponents.DataSlicesInfo dsCollection = null;
                    // TryGetValue leaves dsCollection null for an unseen hwid, so the first row
                    // for that hwid creates and stores its collection.
                    result.TryGetValue(hwid, out dsCollection);
                    if(dsCollection == null)
                    {
                        dsCollection = new HWComponents.DataSlicesInfo();
                        result[hwid] = dsCollection;
                    }
                    dsCollection.Add(dsInfo);
                }
            }
            return result;
        }

        public static HWComponents GetHWComponents(string connectionString, VersionInfo version)
        {
            HWComponents result = new HWComponents();
            if(version.IsTwinFin)
            {
                string sql = @"
select HW_HWID, HW_PARENT, HW_TYPE, HW_TYPETEXT, HW_STATE, HW_STATETEXT,
       HW_ROLE, HW_ROLETEXT, HW_SPAID, HW_POSITION, HW_RACKID, HW_RACKPOS, HW_SERNUM, 
       HW_DISKMODEL
  from _V_HWCOMP
 order by HW_PARENT, HW_POSITION;";

                if(sql.Length > 0)
                {
                    using(BaseDataProvider provider = Utilities.CreateDataProvider(connectionString, Utilities.Log))
                    {
                        // Both queries on this provider use the configured query timeout.
                        provider.CommandTimeout = BaseConfig.Cfg.QueryTimeout;

                        Dictionary<int, HWComponents.DataSlicesInfo> dataSlices = null;
                        // A failure while reading data slices is only logged; components are still
                        // loaded, just without slice information.
                        try
                        {
                            dataSlices = GetDataSlices(provider, version);
                        }
                        catch(Exception ex)
                        {
                            Utilities.Log.error(ex);
                        }

                        // Rows come ordered by parent and then position, and components are added
                        // to the result in that order.
                        using(IDataReader reader = provider.ExecuteReader(sql, CommandType.Text, null))
                        {
                            while(reader.Read())
                            {
                                int id = reader.GetInt32(0);
                                int parent = DatabaseUtils.GetInt(reader, 1, 0);
                                // The cast accepts any integer, so a type code with no named
                                // HardwareType member passes through as its numeric value.
                                HWComponents.HardwareType hwType = (HWComponents.HardwareType)(DatabaseUtils.GetInt(reader, 2, 0));
                                string hwTypeText = DatabaseUtils.GetValueFromReader(reader, 3, string.Empty).ToString();
                                int state = DatabaseUtils.GetInt(reader, 4, 0);
                                string stateText = DatabaseUtils.GetValueFromReader(reader, 5, string.Empty).ToString();
                                int role = DatabaseUtils.GetInt(reader, 6, 0);
                                string roleText = DatabaseUtils.GetValueFromReader(reader, 7, string.Empty).ToString();
                                int spaid = DatabaseUtils.GetInt(reader, 8, 0);
                                int position = DatabaseUtils.GetInt(reader, 9, 0);
                                int rackid = DatabaseUtils.GetInt(reader, 10, 0);
                                int rackpos = DatabaseUtils.GetInt(reader, 11, 0);
                                string serial = DatabaseUtils.GetValueFromReader(reader, 12, string.Empty).ToString();
                                string mdl = DatabaseUtils.GetValueFromReader(reader, 13, string.Empty).ToString();

                                // dsInfo stays null for a component that has no data slices, and
                                // that null is passed to the component constructor.
                                HWComponents.DataSlicesInfo dsInfo = null;
                                if(dataSlices != null)
                                {
                                    dataSlices.TryGetValue(id, out dsInfo);
                                }

                                HWComponents.HWComponent component = new HWComponents.HWComponent(id, parent, hwType, hwTypeText, state, stateText, role, roleText, spaid, position, rackid, rackpos, serial, mdl, dsInfo);
                                result.Add(component);
                            }
                        }
                    }
                }
            }
            return result;
        }
    }
}
