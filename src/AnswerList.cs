using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The answers offered to a message. index is the one chosen last.
/// </summary>
public class AnswerList
{
    public List<Answer> answers = new List<Answer>();
    public int index;

    public void Add(string text, Message reply, AnswerFunction function = null, Color colour = default(Color))
    {
        answers.Add(new Answer(text, reply, function, colour));
    }

    /// <summary>
    /// Chooses answer i: runs its function with this list and gives its reply.
    /// </summary>
    public Message Choose(int i)
    {
        index = i;

        if (answers[i].Function != null)
            answers[i].Function(this);

        return answers[i].Reply;
    }
}
