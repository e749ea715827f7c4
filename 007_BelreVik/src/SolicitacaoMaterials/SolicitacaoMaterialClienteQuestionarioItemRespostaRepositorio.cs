/*
 * Repository for SolicitacaoMaterialClienteQuestionarioItemResposta; all its operations come from
 * BaseRepositorio.
 */
using SydeRo;
using WellaNix.SolicitacaoMaterials;
using BelreVik.Base;
using System.Data.Common;
using System.Data.SqlClient;

namespace BelreVik.SolicitacaoMaterials
{
	public class SolicitacaoMaterialClienteQuestionarioItemRespostaRepositorio : BaseRepositorio<SolicitacaoMaterialClienteQuestionarioItemResposta>
	{
	}
}
