/*
 * Keeps an ordered list of LabelSet objects, reached through a shared instance that Instancia
 * creates on first read and that its setter can replace.
 */
using System;
using System.Collections;
using System.Collections.Generic;
namespace ComponentesGraficosWPF.Labels
{
    [Serializable]
    public class MapedLabels : CollectionBase
    {
      private static MapedLabels instancia;
      public static MapedLabels Instancia
      {
          get
          {
              if (instancia == null)
                  instancia = new MapedLabels();
              return instancia;
          }
          set
          {
              instancia = value;
          }
      }
      public MapedLabels()
        {
        }
      public virtual void Add(LabelSet labelS)
      {
          
          List.Add(labelS);
      }
      /// <summary>
      /// CollectionBase removes the first matching entry and throws ArgumentException when the set
      /// is not in the list.
      /// </summary>
      public virtual void Remove(LabelSet labelS)
      {
         
          List.Remove(labelS);
      }
      public virtual LabelSet this[int index]
      {
          get
          {
              return (LabelSet)List[index];
          }
      }
    }
}
