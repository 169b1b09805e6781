namespace Acme.Market
{
    /// <summary>
    /// What goods are paid with, and the resource they give: dublons, or a random resource of a quantity.
    /// </summary>
    public class ResourceWithConditions
    {
        public ResourceType ResourceType;
        public Value Resource = new Value();

        public class Value
        {
            public int Dublon;
            public Random ResourceRandom = new Random();
        }

        public class Random
        {
            public Amount Resource = new Amount();
        }

        public class Amount
        {
            public int Quantity;
        }
    }
}
