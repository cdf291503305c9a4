// Stand-in for Unity's UI module: a new text or sprite is printed.
namespace UnityEngine.UI;

public class Text : Component
{
    string value;

    public string text { get => value; set => Show(this.value = value); }
}

public class InputField : Text { }

public class Image : Component
{
    Sprite value;

    public Sprite sprite { get => value; set { if (value != this.value) Show(value.name); this.value = value; } }
}
