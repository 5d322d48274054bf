/*
 * Holds one node of a tree read from JSON: a type, a name and raw child entries, plus a left
 * margin worked out from the node's depth. Derived node types call GetCastedSubNodes to turn the
 * raw children into typed nodes, and each child gets the next Level so indentation grows with
 * depth.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
  public class InfoNodeBaseViewModel
  {
    #region Margin

    public int MaxMargin { get; set; } = 220;

    public int Level { get; set; }

    #region Margin

    /// <summary>
    /// Margin shrinks by 20 per level from MaxMargin: with the default 220, Level 1 gives 220 and
    /// Level 3 gives 180, while a Level left at 0 gives 240.
    /// </summary>
    public virtual System.Windows.Thickness Margin => new System.Windows.Thickness(MaxMargin - 20 * (Level - 1), 0, 0, 0);

    #endregion

    #endregion

    #region SubNodes

    protected List<T> GetCastedSubNodes<T>()
    {
      var subNodes = new List<T>();
      if (SubNodes != null)
      {
        try
        {
          foreach (var subNode in SubNodes)
          {
            // Each entry is turned back into JSON text with ToString and parsed again as T; if one
            // entry fails, the loop stops and only the nodes parsed before it are returned.
            var node = JsonConvert.DeserializeObject<T>(subNode.ToString());
            // A sub-node is one level deeper, so its Margin keeps its columns in line.
            if (node is InfoNodeBaseViewModel infoNode)
              infoNode.Level = Level + 1;
            subNodes.Add(node);
          }
        }
        catch (Exception e)
        {
          // ignored
        }
      }
      return subNodes;
    }

    #endregion

    public InfoNodeBaseViewModel()
    {
    }

    public InfoNodeBaseViewModel(int? type = null, string name = null, IList<object> subNodes = null)
    {
      Type = type;
      Name = name;
      SubNodes = subNodes;
    }

    #region Properties

    [JsonProperty(PropertyName = "type")]
    public int? Type { get; set; }

    [JsonProperty(PropertyName = "name")]
    public string Name { get; set; }

    [JsonProperty(PropertyName = "subNodes")]
    public IList<object> SubNodes { get; set; }

    #endregion
  }
}
