/// <summary>
/// A line a character says, with the answers the player can give to it, if any.
/// </summary>
public class Message
{
    public CharacterData Speaker { get; private set; }
    public string Text { get; private set; }
    public AnswerList Answers { get; private set; }

    public Message(CharacterData speaker, string text, AnswerList answers = null)
    {
        Speaker = speaker;
        Text = text;
        Answers = answers;
    }

    /// <summary>
    /// Adds the action to every answer that ends the exchange, however deep in the replies it is.
    /// </summary>
    public void AddActionToLastMessage(AnswerFunction action)
    {
        if (Answers == null)
            return;

        foreach (var answer in Answers.answers)
        {
            if (answer.Reply.Answers == null)
                answer.Function += action;
            else
                answer.Reply.AddActionToLastMessage(action);
        }
    }
}
