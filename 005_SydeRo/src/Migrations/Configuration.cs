using System.Data.Entity.Migrations;
using System.Configuration;


namespace SydeRo.Migrations {
    internal sealed partial class Configuration : DbMigrationsConfiguration<Context> {
        public Configuration() {
            AutomaticMigrationsEnabled = true;
            // Automatic migrations may drop columns or tables, losing their data, instead of
            // failing when a change would lose data.
            AutomaticMigrationDataLossAllowed = true;

            // Timeout is in seconds, so 300 allows each migration command five minutes.
            CommandTimeout = 300; //Aumenta timeout
        }

        /// <summary>
        /// Seed runs after every update, so SeedDominioValor and SeedJsonRetorno must be safe to repeat.
        /// </summary>
        protected override void Seed(Context context) {
            SeedDominioValor(context);
            SeedJsonRetorno(context);
        }

    }
}
