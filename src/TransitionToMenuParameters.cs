// The menu transition a ShowMenu component asks for.
[System.Serializable]
public class TransitionToMenuParameters {
}
