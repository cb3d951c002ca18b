/*
 * Holds one set of labels as a list of ArrayList[] entries, together with the font, color, name
 * and flags used when the set is shown. Each element of the constructor's jagged array becomes one
 * entry, in order, and the indexer returns it by the same position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace ComponentesGraficosWPF.Labels
{
    [Serializable]
    public class LabelSet : CollectionBase
    {
        private bool drawn;
        public bool Drawn
        {
            get { return drawn; }
            set { drawn = value; }
        }
        private Font font= new Font("Arial",16);
        public Font LabelSetFont 
        {
            get{return font;}
            set { font = value; }
        }
        private Color fontColor= SystemColors.InfoText;
        public Color LabelSetColorFont
        {
            get { return fontColor; }
            set { fontColor = value; }
        }

        private bool drawLabelSet=true;
        public bool DrawLabelSet
        {
            get { return drawLabelSet; }
            set { drawLabelSet = value; }
        }
        ArrayList specialLabels=new ArrayList();
        private string labelSetName="no name";
        public string LabelSetName
        {
            get { return labelSetName; }
            set { labelSetName = value; }
        }

        /// <summary>
        /// Takes the font and color from the caller while the name stays "no name"; the other
        /// constructor does the reverse and keeps the default font and color. A null labelsParam
        /// fails at Length.
        /// </summary>
        public LabelSet(ArrayList[][] labelsParam, Font fontParam, Color fontColorParam)
        {
            for (int i = 0; i < labelsParam.Length; i++)
            {
                this.Add(labelsParam[i]);
            }
            this.font = fontParam;
            this.fontColor = fontColorParam;
                                   
            

        }
        public LabelSet(ArrayList[][] labelsParam,string name)
        {
            for (int i = 0; i < labelsParam.Length; i++)
            {
                this.Add(labelsParam[i]);
            }
            this.labelSetName = name;
        }
        /// <summary>
        /// Stores a font and color override for position i, j in specialLabels; these entries sit
        /// outside the indexed collection, so Count does not include them.
        /// </summary>
        public void addSpecialFont(int i,int j, Font fontParam, Color fontColorParam)
        {
            SpecialLabel a = new SpecialLabel(i,j, fontParam, fontColorParam);
            specialLabels.Add(a);
        }

        /// <summary>
        /// This typed wrapper over CollectionBase.List only accepts ArrayList[], and the indexer's
        /// cast relies on entries added this way.
        /// </summary>
        public virtual void Add(ArrayList[] temp)
        {
            List.Add(temp);
        }

        public virtual ArrayList[] this[int index]
        {
            get
            {
                return (ArrayList[])List[index];
            }
        }
    }
    [Serializable]
    class SpecialLabel
    {
        public int i;
        public int j;
        public Font font;
        public Color fontColor;
        public SpecialLabel(int ip, int jp, Font fontParam, Color fontColorParam)
        {
            this.i = ip;
            this.j = jp;
            this.font = fontParam;
            this.fontColor = fontColorParam;
        }
    }
}
