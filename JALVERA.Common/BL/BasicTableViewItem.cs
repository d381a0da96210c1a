/*
 * Carries the data for one table row: identifiers, a dosage, link classes, an algorithm, and
 * separate cell heights for portrait and landscape.
 */
using System.Collections.Generic;

namespace JALVERA.Common.BL
{
    public class BasicTableViewItem
    {
        /// <summary>
        /// These are protected so derived items can set heights directly; the public properties
        /// only wrap them.
        /// </summary>
        protected float _cellHeightPortrait;
        protected float _cellHeightLandscape;

        public int ID { get; set; }
        public int DosageNumber { get; set; }
        public string Name { get; set; }
        public int Row { get; set; }
        public CalcDosage CellCalcDosage { get; set; }

        public List<LinkClass> LinkClasses { get; set; }
        public AlgorithmClass Algorithm { get; set; }

        public float CellHeightPortrait
        {
            get { return _cellHeightPortrait; }
            set { _cellHeightPortrait = value; }
        }

        public float CellHeightLandscape
        {
            get { return _cellHeightLandscape; }
            set { _cellHeightLandscape= value; }
        }

    }
}
