using System;
using System.Collections.Generic;

namespace Sellario.Data
{
	/// <summary>
	/// Esta clase se encarga de ajustar los comandos para que puedan ser
	/// ejecutados por uno u otro proveedor de datos.
	/// </summary>
	internal static class SqlEverywhereCommandFixer
	{
		/// <summary>
		/// Se encarga de arreglar los comandos que utilizan 2 parametros con el mismo nombre
		/// </summary>
		/// <param name="cmd"></param>
		public static void PrepareCommand(DbCommand cmd)
		{
			// Commands without parameters are left untouched, since no name can be duplicated.
			if (cmd.Parameters.Keys.Count > 0)
			{
				FixDuplicateParameters(cmd);
			}
		}

		/// <summary>
		/// Si se utilizan mas de un parametros con el mismo nombre, SqlCeCommand no ejecuta el query.
		/// Este método se encarga de arreglar ese problema cambiando de nombre a parametros posteriores al
		/// primero y actualizando el query.
		/// </summary>
		private static void FixDuplicateParameters(DbCommand cmd)
		{
			string tmpCommand = cmd.CommandText;
			Dictionary<string, int> names = new Dictionary<string, int>();

			System.Text.RegularExpressions.MatchCollection wordCollection = RegExUtil.GetWordsStartingWith(tmpCommand, "@");
			// Walks the matches from last to first so that replacing a word, which can change the
			// text length, does not shift the indexes of matches not yet handled.
			for (int i = wordCollection.Count - 1; i >= 0; i--)
			{
				int count;
				string name = wordCollection[i].Value;

				// The first occurrence seen (the last in the text) keeps its name; each further
				// one gets a numeric suffix. Example: "@id ... @id ... @id" becomes "@id2 ... @id1
				// ... @id".
				if(!names.TryGetValue(name, out count))
				{
					names.Add(name, 0);
				}
				else
				{ // Reemplazar la palabra
					count++;
					names[name] = count;
					string newName = name + count.ToString();
					tmpCommand = tmpCommand.Remove(wordCollection[i].Index, wordCollection[i].Length);
					tmpCommand = tmpCommand.Insert(wordCollection[i].Index, newName);
					// Parameters are stored without the leading '@', so both names are stripped
					// before looking up the original value and adding the copy.
					name = StringUtil.Remove(name, new char[]{' ', '@'});
					newName = StringUtil.Remove(newName, new char[]{' ', '@'});
					cmd.AddParameterWithValue(newName, cmd.Parameters[name].Value);
				}
			}
			cmd.CommandText = tmpCommand;
		}
	}
}
