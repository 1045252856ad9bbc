/*
 * Holds a character-count constant and a shared default line material slot.
 */
using UnityEngine;

public class VectorChar {

	public const int numberOfCharacters = 128;
}

internal class VectorMaterial {
    public static Material defaultLineMaterial;
}
