/*
 * Pairs a registry value name with its value, both fixed by the constructor.
 */
namespace Tools.WindowsRegistry
{
    public record RegistryEntry<TValue>
    {
        public string Name { get; private set; }

        public TValue Value { get; private set; }

        public RegistryEntry(string name, TValue value)
        {
            Name = name;
            Value = value;
        }
    }
}
