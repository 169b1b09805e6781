/*
 * Holds read-only switches for the prefab editing code, some of them derived from STRICT and
 * VERBOSE, plus helpers that print the switches and add the default hide flags to an object.
 * Static readonly fields initialise in declaration order, so each derived flag reads values
 * declared above it. With the shown values, RETHROW and DEBUG_INFO are false, and DEBUG_WARNING,
 * DEBUG_ERROR and DEBUG_EXCEPTION are true.
 */
using System;
using System.Text;
using UnityEngine;
using HardwareObject = UnityEngine.Object;

namespace BrisaFen.Editor.Prefabs
{
  public static class Config
  {
    public static readonly bool STRICT = false;

    public static readonly bool RETHROW = STRICT;

    public static readonly bool VERBOSE = false;
    // Show debug warnings
    public static readonly bool DEBUG_WARNING = VERBOSE || !STRICT;
    public static readonly bool DEBUG_ERROR = VERBOSE || !STRICT;
    public static readonly bool DEBUG_INFO = VERBOSE;
    public static readonly bool DEBUG_EXCEPTION = VERBOSE || !STRICT;

    public static readonly bool USE_RICH_TEXT = true;

    public static readonly bool APPLY_CHANGES_TO_ASSET = false;
    public static readonly bool PREVENT_CIRCULAR_REFERENCES = true;
    public static readonly bool DELAY_APPLY_CHANGES = true;

    /// <summary>
    /// Evaluates to true with the shown values, because PREVENT_CIRCULAR_REFERENCES is true and
    /// APPLY_CHANGES_TO_ASSET is false.
    /// </summary>
    public static readonly bool APPLY_OVERRIDES_TO_ASSET =
          PREVENT_CIRCULAR_REFERENCES && (false || !APPLY_CHANGES_TO_ASSET);
    public static readonly bool SAVE_ASSETS_AFTER_APPLY = false;

    /// <summary>
    /// Objects given these flags are left out of builds and saved scenes, and cannot be edited in
    /// the Inspector.
    /// </summary>
    public static readonly HideFlags DEFAULT_HIDEFLAGS =
          HideFlags.DontSaveInBuild | HideFlags.DontSaveInEditor | HideFlags.NotEditable;
    /// <summary>
    /// Builds a multi-line report: a bold header in rich text tags, then the default hide flags on
    /// an unlabelled line, then one "NAME: value" line per switch, with every line ending in a
    /// newline.
    /// </summary>
    public static string ToString()
    {
      StringBuilder str = new StringBuilder();
      str.Append("<b>");
      str.Append(nameof(Config));
      str.Append("</b>");
      str.Append('\n');
      str.Append(Config.DEFAULT_HIDEFLAGS);
      str.Append('\n');
      str.Append(nameof(RETHROW));
      str.Append(": ");
      str.Append(RETHROW);
      str.Append('\n');
      str.Append(nameof(STRICT));
      str.Append(": ");
      str.Append(STRICT);
      str.Append("\n");
      str.Append(nameof(VERBOSE));
      str.Append(": ");
      str.Append(VERBOSE);
      str.Append('\n');
      str.Append(nameof(USE_RICH_TEXT));
      str.Append(": ");
      str.Append(USE_RICH_TEXT);
      str.Append('\n');
      str.Append(nameof(APPLY_CHANGES_TO_ASSET));
      str.Append(": ");
      str.Append(APPLY_CHANGES_TO_ASSET);
      str.Append('\n');
      str.Append(nameof(PREVENT_CIRCULAR_REFERENCES));
      str.Append(": ");
      str.Append(PREVENT_CIRCULAR_REFERENCES);
      str.Append('\n');
      str.Append(nameof(DELAY_APPLY_CHANGES));
      str.Append(": ");
      str.Append(DELAY_APPLY_CHANGES);
      str.Append('\n');
      str.Append(nameof(APPLY_OVERRIDES_TO_ASSET));
      str.Append(": ");
      str.Append(APPLY_OVERRIDES_TO_ASSET);
      str.Append('\n');
      str.Append(nameof(SAVE_ASSETS_AFTER_APPLY));
      str.Append(": ");
      str.Append(SAVE_ASSETS_AFTER_APPLY);
      str.Append('\n');
      str.Append(nameof(DEBUG_WARNING));
      str.Append(": ");
      str.Append(DEBUG_WARNING);
      str.Append('\n');
      str.Append(nameof(DEBUG_ERROR));
      str.Append(": ");
      str.Append(DEBUG_ERROR);
      str.Append('\n');
      str.Append(nameof(DEBUG_EXCEPTION));
      str.Append(": ");
      str.Append(DEBUG_EXCEPTION);
      str.Append('\n');
      str.Append(nameof(DEBUG_INFO));
      str.Append(": ");
      str.Append(DEBUG_INFO);
      str.Append('\n');
      return str.ToString();
    }

    /// <summary>
    /// Logs only when DEBUG_INFO is set, so with the shown values it prints nothing.
    /// </summary>
    public static void Print()
    {
      if (DEBUG_INFO)
        Debug.Log(Config.ToString());
    }

    /// <summary>
    /// Adds the default flags with a bitwise OR and keeps any flags already on the object. It
    /// returns true only when at least one default flag was missing before the call.
    /// </summary>
    public static bool SetDefaultHideFlags(HardwareObject o)
    {
      var flags = Set(o.hideFlags, DEFAULT_HIDEFLAGS);
      var changed = o.hideFlags != flags;
      o.hideFlags = flags;
      return changed;
    }

    /// <summary>
    /// True only if every bit of flag is present in flags, so a zero flag always gives true.
    /// </summary>
    static bool IsSet(HideFlags flags, HideFlags flag)
    {
      return (flags & flag) == flag;
    }

    /// <summary>
    /// Returns the union of both flag sets.
    /// </summary>
    static HideFlags Set(HideFlags flags, HideFlags flag)
    {
      return flags | flag;
    }
  }
}
