using System.Drawing;

namespace Sellario.WinForms
{
	/// <summary>
	/// Colores para objetos relacionados con un priority
	/// </summary>
	/// <remarks>
	/// Estos colores no deberian ser accedidos directamente desde esta clase.
	/// 
	/// En una futura revision, se obtendran los colores de la clase de configuracion.
	/// </remarks>
	public static class PriorityColors
	{
		//low = LowerArea = Verde claro = 'LawnGreen'
		//medium = MiddleArea = Verde lima = 'MediumAquamarine'
		//hight = HightArea = Azul pálido = 'Turquoise'

		//1	ReleaseTasks		LawnGreen (verde claro)
		//2	AdminSubject		MediumAquamartine 
		//3	ClientProjects		Turquoise (azul pálido)
		//4	CorporatesTasks		DeepSkyBlue (azul cian)
		//5	ShortTerm			DodgerBlue (azul brillante)
		//6	DevelopmentProjects SlateBlue (azul ardoraza)
		//7	Maintenance			MediumPurple (purpura medio)
		//8	SellingTasks		Maroon (granate)
		//9	InvestigateTasks	OrangeRed (naranja rojizo)
		//10 MyPriorities		Red (rojo)

		public static Color GetColor(int priority)
		{
			switch (priority)
			{
				case 1 : return Color.LawnGreen;
				case 2 : return Color.MediumAquamarine;
				case 3 : return Color.Turquoise;
				case 4 : return Color.DeepSkyBlue;
				case 5 : return Color.DodgerBlue;
				case 6 : return Color.SlateBlue;
				case 7 : return Color.MediumPurple;
				case 8 : return Color.Maroon;
				case 9 : return Color.OrangeRed;
				case 10: return Color.Red;
			}
			// Any priority outside 1 to 10, including 0 and negatives, gets Transparent, so
			// nothing shows.
			return Color.Transparent;
		}
	}
}
