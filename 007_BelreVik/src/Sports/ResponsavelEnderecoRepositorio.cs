/*
 * Gives ResponsavelEndereco records a repository that adds nothing to its inherited
 * BaseRepositorio<ResponsavelEndereco>.
 */
using WellaNix.Sports;
using SydeRo;
using QualeMex.Sports;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System.Data.SqlClient;

namespace BelreVik.Sports
{
    public class ResponsavelEnderecoRepositorio : BaseRepositorio<ResponsavelEndereco>
    {
    }
}
