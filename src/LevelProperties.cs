/*
 * Serializable subclass of CommonProperties that adds no fields of its own.
 */
using System;

[Serializable]
public class LevelProperties : CommonProperties
{
}
