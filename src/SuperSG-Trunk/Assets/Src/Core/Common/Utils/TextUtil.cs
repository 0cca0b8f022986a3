/*
 * Builds rich-text markup strings. These are inline sprite quad tags, clickable links whose href
 * carries comma-joined parameters and whose label is bracketed and colored yellow, and sprite tags
 * for resource icons. The icon names come from a localized script that is run with the resource
 * type.
 */
using System.Collections.Generic;
using UnityEngine;

using Assets.Src.Core.Common;
using Assets.Src.SG.Server.Enum;

class TextUtil {
    private static readonly string SPRITE_FORMAT = "<quad name={0} size={1} width={2} />";
    private static readonly string LINK_FORMAT = "<a href={0}>{1}</a>";

    public static string FormatSprite(string spriteName, int size = 30) {
        return FormatSprite(spriteName, size, 1);
    }

    public static string FormatSprite(string spriteName, int size, int num) {
        string result = string.Empty;
        // The loop runs num times, so num 3 yields three quad tags and num 0 or less yields an
        // empty string. Every tag's width is fixed at 1.
        while ((num = num - 1) >= 0) {
            result += SPRITE_FORMAT.Formatx(spriteName, size, 1);
        }
        return result;
    }

    public static string CombineLink(string linkText, params object[] args) {
        // The args are joined with commas into the href, so args 5 and "x" give href=5,x.
        return CombineLink(linkText, args.Stream().ToList().ToString(","));
    }

    public static string CombineLink(string linkText, string paramStr) {
        return LINK_FORMAT.Formatx(paramStr, linkText.AppendAhead("[").Append("]").FormatColor(Color.yellow));
    }

    public static string FormatResSprite(ResourcesType type, int size = 30) {
        return FormatSprite(GetResSpriteName(type), size);
    }

    public static string GetResSpriteName(ResourcesType type) {
        // The localized entry is run as a function, with the type's name as its "type" argument.
        // The string it returns is the sprite name.
        return "RESOURCE_ICON_SPRITE_NAME_LUA".GetLan().RunFx<string>(new Dictionary<string, object> {
            { "type", type.GetName() },
        });
    }

    public static string CombineReportLink(params object[] args) {
        return CombineLink("REPORT_CHAT_CLICK_LINK_DESC".GetLan(), args);
    }
}
