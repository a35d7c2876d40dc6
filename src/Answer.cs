using UnityEngine;

/// <summary>
/// One answer the player can give: its text, the reply it gets, what it does and its colour.
/// </summary>
public class Answer
{
    public string Text { get; private set; }
    public Message Reply { get; set; }
    public AnswerFunction Function { get; set; }
    public Color Colour { get; private set; }

    public Answer(string text, Message reply, AnswerFunction function, Color colour)
    {
        Text = text;
        Reply = reply;
        Function = function;
        Colour = colour;
    }
}
