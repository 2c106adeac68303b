/*
 * Provides static resource managers for localized strings and for tips, plus a shared object-tree
 * image list. Each resource manager is created on its first use and then kept. The tips list
 * starts with the built-in tips resource and may gain one more manager, which a subscriber to
 * TipsAndTricksRequired supplies on that first access. Setting ObjectTreeImageList stores a copy,
 * and each GetObjectTreeImageList call returns a further copy, so callers never share Image
 * objects.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;
using System.Drawing;

namespace Nordemex.MPP.Workbench
{
  // simple localizer interface (4.1)
  public class Localizer
  {
    /// <summary>
    /// Handlers set Manager to add their own tips resource; null means nothing is added.
    /// </summary>
    public class TipsAndTricksRequiredEventArgs : EventArgs
    {
      public ResourceManager Manager = null;

      internal TipsAndTricksRequiredEventArgs()
      {
      }
    }

    public delegate void TipsAndTricksRequieredDelegate(object sender, TipsAndTricksRequiredEventArgs e);

    #region Shared vars
    private static ResourceManager rmMain = null;
    private static List<ResourceManager> rmTipsAndTricks = null;
    private static ImageList objectTreeImageList = null;
    #endregion

    public static event TipsAndTricksRequieredDelegate TipsAndTricksRequired = null;

    private Localizer()
    {
    }

    public static List<ResourceManager> TipsAndTricksResources
    {
      get
      {
        // The list is assigned before the probe below. If that probe throws, a later access
        // returns the list holding only the default manager, and the event is not raised.
        if (rmTipsAndTricks == null)
        {
          rmTipsAndTricks = new List<ResourceManager>();
          ResourceManager rmDefaultTipsAndTricks = new ResourceManager("Nordemex.MPP.Workbench.ResourceManager.TipsAndTricks", Assembly.GetExecutingAssembly());
          rmTipsAndTricks.Add(rmDefaultTipsAndTricks);
          // ResourceManager.GetString throws MissingManifestResourceException when the resource
          // set cannot be found, so a missing tips resource fails here rather than on first
          // display.
          rmDefaultTipsAndTricks.GetString("Tip1"); // force to test resourse existance
      
          // The event fires only on this first access, so handlers subscribed later are never
          // asked. All handlers share one args object, so the last one to set Manager wins.
          if (TipsAndTricksRequired != null)
          {
            TipsAndTricksRequiredEventArgs args = new TipsAndTricksRequiredEventArgs();
            TipsAndTricksRequired(null, args);
            if (args.Manager != null)
              rmTipsAndTricks.Add(args.Manager);
          }

        }
        return rmTipsAndTricks;
      }
    }

    public static ResourceManager Resources
    {
      get
      {
        if (rmMain == null)
        {
          rmMain = new ResourceManager("Nordemex.MPP.Workbench.ResourceManager.strings", Assembly.GetExecutingAssembly());
        }
        return rmMain;
      }
    }

    public static string GetString(string name)
    {
      return Resources.GetString(name);
    }

    private static ImageList CloneImageList(ImageList src, IContainer container)
    {
      ImageList il = null;
      // A null source gives null, so GetObjectTreeImageList returns null until the setter has been
      // called.
      if (src != null)
      {
        if (container != null)
          il = new ImageList(container);
        else
          il = new ImageList();

        il.ColorDepth = src.ColorDepth;
        il.TransparentColor = src.TransparentColor;
        il.ImageSize = src.ImageSize;

        for (int i = 0; i < src.Images.Count; i++)
        {
          // Each image is cloned so that disposing either list leaves the other intact.
          Image img = (Image)src.Images[i].Clone();
          il.Images.Add(img);
        }
      }
      return il;
    }

    public static ImageList ObjectTreeImageList
    {
      set
      {
        objectTreeImageList = CloneImageList(value, null);
      }
    }

    public static ImageList GetObjectTreeImageList(IContainer container)
    {
      return CloneImageList(objectTreeImageList, container);
    }

  }
}
