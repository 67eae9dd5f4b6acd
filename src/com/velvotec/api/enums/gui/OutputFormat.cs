/*
 * Four output formats; STRING is value zero and thus the default.
 */
namespace com.velvotec.api.enums.gui
{
    public enum OutputFormat { STRING, JAVA_BLACKDOCUMENT, JAVA_COLOREDDOCUMENT, NPP_TOKENLIST };
}
