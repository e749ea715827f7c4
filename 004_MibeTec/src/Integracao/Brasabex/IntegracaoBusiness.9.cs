using MibeTec.Base;
using QualeMex.Base;

namespace MibeTec.Integracao.Brasabex
{
    public partial class IntegracaoBusiness : BaseBusiness<BaseDTO>
        {
        }
    }
