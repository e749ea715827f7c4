using SydeRo;
using QualeMex.MeusResultados;
using QualeMex.Relatorios;
using WellaNix.Global;
using WellaNix.Relatorios;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Data.SqlClient;
using System.Linq.Expressions;

namespace BelreVik.Relatorios
{
    public partial class RelatorioRepositorio : BaseRepositorio<WellaNix.Base.BaseEntidade>
    {
    }
}
