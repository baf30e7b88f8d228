/*
 * Immutable country record holding a numeric id, a code and English and Chinese names, each set
 * once by the constructor and read-only afterwards.
 */
namespace JSON.Logistics.Garmerex.Entity
{
    internal class Country
    {
        public int Id { get; private set; }

        public string Code { get; private set; }

        public string NameEN { get; private set; }

        public string NameCN { get; private set; }

        public Country(int id, string code, string nameEN, string nameCN)
        {
            this.Id = id;
            this.Code = code;
            this.NameEN = nameEN;
            this.NameCN = nameCN;
        }
    }
}
