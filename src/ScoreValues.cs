// Named score amounts, each worth its value in points (ScoreCounter.AddScore).
public enum ScoreValues
{
}
