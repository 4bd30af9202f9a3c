/*
 * Root of the options file, with Configuration present by default.
 */
namespace DeepL.Persistence.Option.Entities
{
    public class Options
    {
        public Configuration Configuration { get; set; } = new Configuration();
    }
}
