/*
 * A log row for one freight formula import: the channel, when it ran, its ImportQtd figure and who
 * ran it.
 */
using System;

namespace VALRETEC.Entity
{
    public class BiFreightFormulaRecord
    {
        public long SeqID { get; set; }

        public string Channel { get; set; }

        public DateTime ImportTime { get; set; }

        public int ImportQtd { get; set; }

        public string Operator { get; set; }
    }
}
