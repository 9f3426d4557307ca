public enum PlatForm
{
    editor,
    windows,
    iphone,
    android
}
