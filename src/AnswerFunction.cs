/// <summary>
/// What choosing an answer does; it is given the list the answer was chosen from.
/// </summary>
public delegate void AnswerFunction(AnswerList list);
