/*
 * Lists the kinds of setting change in fill, font, image and stroke groups. Per the summary, a
 * value is passed as the sender of a Changed event. NON comes first, with the value 0.
 */
namespace EvvoDex.Template.Common
{
    /// <summary>
    /// プロパティパネルで変更された設定の種類（Changed イベントの sender として渡す）
    /// </summary>
    public enum ChangeDataEvent
    {
        NON,
        FILL_SOLID,
        FILL_LINECOLORE,
        FILL_TYPECHANGE,
        FONT_FONT,
        FONT_SIZE,
        FONT_HEIGHTSIZE,
        FONT_WIDTHSIZE,
        FONT_STYLE_BOLD,
        FONT_STYLE_ITALIC,
        FONT_STYLE_STRIKEOUT,
        FONT_STYLE_UNDERLING,
        IMAGE_X,
        IMAGE_Y,
        IMAGE_STRETCH,
        IMAGE_TILEMODE,
        IMAGE_TILECOUNT,
        STROKE_DASHSTYLE,
        STROKE_SIZE
    }
}
