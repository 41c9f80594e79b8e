/*
 * Setup data holding the list of installed distributions. Each entry stores its application as a
 * raw byte, with a typed ApplicationEnum view over that byte, plus a version and an install time.
 */
using System;
using System.Collections.Generic;
using Quavilor.Shared;

namespace DalbeRex.Tool.Model
{
    public class DtoToolSetup
    {
        public InstalledDistros InstalledDistros { get; set; }

        public DtoToolSetup()
        { 
            InstalledDistros = new InstalledDistros();
        }
    }

    public class InstalledDistroInfo
    {
        /// <summary>
        /// ApplicationEnum reads and writes this byte, so the two always agree; Convert.ToByte
        /// throws OverflowException for an enum value above 255.
        /// </summary>
        public Byte Enum { get; set; }
        public int Version { get; set; }

        public InstalledDistroInfo()
        {}

        public InstalledDistroInfo(ApplicationEnum applicationEnum, int version, DateTime modifyTime)
        {
            ApplicationEnum = applicationEnum;
            Version = version;
            ModifyTime = modifyTime;
        }

        public ApplicationEnum ApplicationEnum
        {
            get { return (ApplicationEnum)Enum; }
            set { Enum = Convert.ToByte(value); }
        }
        public DateTime ModifyTime { get; set; }
    }

    public class InstalledDistros
    {
        /// <summary>
        /// The constructor starts with an empty list, so Infos is non-null unless a caller sets it
        /// to null.
        /// </summary>
        public List<InstalledDistroInfo> Infos { get; set; }

        public InstalledDistros()
        {
            Infos = new List<InstalledDistroInfo>();
        }
    }
}
