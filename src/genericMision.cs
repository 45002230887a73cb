/*
 * Holds one mission's number, state, completion count and difficulty, and builds the string keys
 * for its state and completion count.
 */
using System;

[Serializable]
public class genericMision
{
	public int num;

	public int estado;

	public int numCompletado;

	public string estadoKey;

	public string numCompletadoKey;

	public int dificult;

	/// <summary>
	/// Values of i below 10 get a leading zero: 7 gives "M07estado", 12 gives "M12estado".
	/// </summary>
	public virtual void setkeyEstado(int i)
	{
		estadoKey = "M";
		if (i < 10)
		{
			estadoKey += "0";
		}
		estadoKey += i;
		estadoKey += "estado";
	}

	public virtual void setkeyNumCompletado(int i)
	{
		numCompletadoKey = "M";
		if (i < 10)
		{
			numCompletadoKey += "0";
		}
		numCompletadoKey += i;
		numCompletadoKey += "numCompletado";
	}
}
