/// <summary>
/// Display states a letter can be coloured in, numbered zero to four.
/// </summary>
public enum LetterColors {
    NATURAL = 0,
    HIGHLIGHTED = 1,
    CORRECT = 2,
    WRONG = 3,
    DUPLICATE = 4
}
