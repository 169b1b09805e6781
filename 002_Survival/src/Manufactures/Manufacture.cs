using System;
using System.Linq;
using Containers.Models;
using Survival.Models;
using Things.Models;

namespace Manufactures
{
	/// <summary>
	/// A station's production: the selected recipe is made from the input cells into the output
	/// cells, once for each Duration seconds of progress.
	/// </summary>
	public class Manufacture : IManufacture
	{
		public StationRecipe Recipe { get; set; }

		public Cell[] Input { get; set; }

		public Cell[] Output { get; set; }

		public LongEntry Progress { get; set; }

		/// <summary>
		/// Seconds left until the next result.
		/// </summary>
		public long Estimated => Math.Max(0, Duration - Progress.Value);

		public float Percentage => Duration <= 0 ? 0 : (float)Progress.Value / Duration;

		public int Duration => Recipe?.Duration ?? 0;

		/// <summary>
		/// Runs the production for delta seconds; gives how many results were made. Progress stops
		/// (and is dropped) while the inputs can't make the recipe or the outputs can't take it.
		/// </summary>
		public int Execute(int delta)
		{
			var made = 0;
			while (RecipeIsActual() && HasRoom() && Progress.Value + delta >= Duration)
			{
				delta -= (int)(Duration - Progress.Value);
				Progress.Value = 0;
				Make();
				made++;
			}

			if (RecipeIsActual() && HasRoom())
				Progress.Value += delta;
			else
				Reset();
			return made;
		}

		public void Reset()
		{
			Progress.Value = 0;
		}

		public bool RecipeIsActual()
		{
			return Recipe != null && Duration > 0 && Recipe.CanCreate(Input);
		}

		/// <summary>
		/// How many times the inputs can make the recipe.
		/// </summary>
		public int CalculateSteps()
		{
			if (Recipe == null || Recipe.Consume.Length == 0)
				return 0;
			return Recipe.Consume.Min(x => Count(x.Thing) / Math.Max(1, x.Amount));
		}

		private int Count(ThingType thing)
		{
			return Input.Where(x => x.Contains(thing)).Sum(x => x.Quantity);
		}

		private bool HasRoom()
		{
			return Recipe.Result.All(x => Output.Any(c => c.IsEmpty() || c.Contains(x.Thing) && c.Quantity + x.Amount <= c.StackSize));
		}

		private void Make()
		{
			foreach (var ingredient in Recipe.Consume)
			{
				var left = ingredient.Amount;
				foreach (var cell in Input.Where(x => x.Contains(ingredient.Thing)))
				{
					var taken = Math.Min(left, cell.Quantity);
					cell.Remove(taken);
					left -= taken;
					if (left == 0)
						break;
				}
			}

			foreach (var result in Recipe.Result)
			{
				var cell = Output.FirstOrDefault(x => x.Contains(result.Thing)) ?? Output.First(x => x.IsEmpty());
				cell.Put(result.Thing, result.Amount);
			}
		}
	}
}
