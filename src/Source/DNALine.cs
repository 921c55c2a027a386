/*
 * Holds one parsed genotype record: an identifier, chromosome, position and genotype, plus an
 * integer Healthy value and free-text Information. ToString writes all six fields tab-separated,
 * in the order the loader reads them back.
 */
using System;

namespace DNASearch
{
    public class DNALine
    {
        #region PROPERTIES
        private string rsid;
        private string chromosome;
        private int position;
        private string genotype;
        private int healthy;
        private string information;

        /// <summary>
        /// Used for four-column input lines, so Healthy starts at 0 and Information at null.
        /// </summary>
        public DNALine(string rsid, string chromosome, int position, string genotype)
        {
            this.rsid = rsid;
            this.chromosome = chromosome;
            this.position = position;
            this.genotype = genotype;
            this.healthy = 0;
            this.information = null;
        }

        /// <summary>
        /// Fields are assigned directly, so the case conversions in the setters below do not apply
        /// to values passed here.
        /// </summary>
        public DNALine(string rsid, string chromosome, int position, string genotype, int healthy, string information)
        {
            this.rsid = rsid;
            this.chromosome = chromosome;
            this.position = position;
            this.genotype = genotype;
            this.healthy = healthy;
            this.information = information;
        }

        /// <summary>
        /// The setters normalise case: Rsid and Information become lower case and Genotype upper
        /// case, while Chromosome is stored as given.
        /// </summary>
        public string Rsid { get { return rsid; } set { rsid = value.ToLower(); } }
        public string Chromosome { get { return chromosome; } set { chromosome = value; } }
        public int Position { get { return position; } set { position = value; } }
        public string Genotype { get { return genotype; } set { genotype = value.ToUpper(); } }
        public int Healthy { get { return healthy; } set { healthy = value; } }
        public string Information { get { return information; } set { information = value.ToLower(); } }

        public string GetLink { get { return rsid; } }

        public override string ToString()
        {
            // A null Information gives an empty last column, so the line still splits into six
            // sections on reload and comes back with an empty Information.
            return Rsid + "\t"+ Chromosome + "\t" + Position + "\t" + Genotype + "\t" + healthy + "\t" + Information;
        }

        #endregion PROPERTIES
    }
}
