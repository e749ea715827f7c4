/*
 * Registers a new company and its whole starting structure in one database transaction: the
 * company, its designer record, a Cargo, a Canal, a Diretoria, a Regional, a Filial, a Usuario and
 * the Cargo's functionality links. The DTOs come in through the constructor, and Processo runs the
 * insert steps in a fixed order on one shared Context. Each step stores the id it gets back in an
 * IdXxx property, and later steps copy those ids into their DTOs before saving, so a step moved
 * ahead of the one that fills its id would save 0. A step signals failure by setting Sucesso false
 * on the shared Retorno, and Processo then rolls back and stops.
 */
using MibeTec.Areas;
using MibeTec.Filials;
using MibeTec.Regionals;
using MibeTec.Usuarios;
using SydeRo;
using QualeMex.Areas;
using QualeMex.Cargos;
using QualeMex.Global;
using QualeMex.Usuarios;
using ZenraVel.Retornos;
using System.Data.Entity;
using BusinessEmpresa = MibeTec.Global.EmpresaBusiness;
using BusinessCargo = MibeTec.Global.CargoBusiness;
using BusinessCanal = MibeTec.Global.CanalBusiness;
using BusinessDiretoria = MibeTec.Global.DiretoriaBusiness;
using BusinessRegional = MibeTec.Regionals.ProcessoCadastroRegional;
using BusinessFilial = MibeTec.Filials.ProcessoCadastroFilial;
using BusinessUsuario = MibeTec.Usuarios.ProcessoCadastroUsuario;

namespace MibeTec.Global
{
    public class ProcessoCadastroEmpresa : ProcessoGame
    {
        /// <summary>
        /// Filled by InsertEmpresa and copied into every later DTO; it stays 0 until that step
        /// succeeds.
        /// </summary>
        public int IdEmpresa { get; set; }
        public int IdCargo { get; set; }
        public int IdCanal { get; set; }
        public int IdDiretoria { get; set; }
        public int IdRegional { get; set; }
        public int IdFilial { get; set; }
        public int IdUsuario { get; set; }
        public int IdEndereco { get; set; }

        public EmpresaDTO Empresa { get; set; }
        public DesignerEmpresaDTO DesignerEmpresa { get; set; }
        public CargoDTO Cargo { get; set; }
        public CanalCadastroDTO Canal { get; set; }
        public DiretoriaCadastroDTO Diretoria { get; set; }
        public RegionalCadastroDTO Regional { get; set; }
        public FilialCadastroDTO Filial { get; set; }
        public UsuarioCadastroDTO Usuario { get; set; }

        /// <summary>
        /// Ids linked to the new Cargo by InsertFuncionalidadeCargo. An empty array adds no links
        /// and still commits; a null one throws when that step iterates.
        /// </summary>
        public int[] ListaFuncionalidade { get; set; }
        
        /// <summary>
        /// The setters discard their values: IdIndicador is always 0, and DataReferencia reads the
        /// current time on each get.
        /// </summary>
        public override int IdIndicador { get { return 0; } set { } }
        public override System.DateTime DataReferencia { get { return System.DateTime.Now; } set { } }

        public ProcessoCadastroEmpresa(EmpresaDTO empresa, DesignerEmpresaDTO designerEmpresa, CargoDTO cargo, CanalCadastroDTO canal, DiretoriaCadastroDTO diretoria, RegionalCadastroDTO regional, FilialCadastroDTO filial, UsuarioCadastroDTO usuario, int[] listaFuncionalidade)
        {
            Empresa = empresa;
            DesignerEmpresa = designerEmpresa;
            Cargo = cargo;
            Canal = canal;
            Diretoria = diretoria;
            Regional = regional;
            Filial = filial;
            Usuario = usuario;
            ListaFuncionalidade = listaFuncionalidade;
        }

        /// <summary>
        /// Adds no checks; rejections come only from the business calls made during Processo.
        /// </summary>
        public override void ValidarProcesso(Retorno retorno)
        {
        }

        public override void Processo(Retorno retorno)
        {
            // One Context is passed to every step, so all inserts belong to the transaction opened
            // below.
            using (Context context = new Context())
            {
                using (var transaction = context.Database.BeginTransaction())
                {

                    // The checks below assume retorno arrives with Sucesso true; if it arrives
                    // false, the first check rolls back even a successful company insert.
                    InsertEmpresa(context, retorno);

                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();

                        return;
                    }

                    InsertDesignerEmpresa(context, retorno);

                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();

                        return;
                    }

                    InsertCargo(context, retorno);

                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();

                        return;
                    }

                    InsertCanal(context, retorno);
        
                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();

                        return;
                    }

                    InsertDiretoria(context, retorno);

                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();

                        return;
                    }

                    InsertRegional(context, retorno);

                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();

                        return;
                    }

                    InsertFilial(context, retorno);

                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();

                        return;
                    }

                    InsertUsuario(context, retorno);

                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();

                        return;
                    }

                    InsertFuncionalidadeCargo(context, retorno);

                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();

                        return;
                    }

                    // Reached only when all nine steps left Sucesso untouched. If a step throws,
                    // Processo exits before this line and the transaction is disposed without a
                    // commit.
                    transaction.Commit();

                    return;
                }
            }
        }

        #region <Empresa>

        private void InsertEmpresa(Context context, Retorno retorno)
        {
            var empresaBusiness = new BusinessEmpresa();
            // On success Data holds the new company's id, which every later step depends on.
            var retornoInsertEmpresa = empresaBusiness.InsertEmpresa(context, Empresa);

            if (!retornoInsertEmpresa.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoInsertEmpresa.Mensagem;

                return;
            }

            IdEmpresa = retornoInsertEmpresa.Data;
        }

        private void InsertDesignerEmpresa(Context context, Retorno retorno)
        {
            // The company id exists only after InsertEmpresa, so it is stamped on the DTO now.
            DesignerEmpresa.IdEmpresa = IdEmpresa;

            var designerEmpresaBusiness = new DesignerEmpresaBusiness();
            var retornoDesignerEmpresa = designerEmpresaBusiness.InsertDesignerEmpresa(context, DesignerEmpresa);

            if (!retornoDesignerEmpresa.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoDesignerEmpresa.Mensagem;

                return;
            }
        }

        #endregion

        #region <Canal>

        private void InsertCanal(Context context, Retorno retorno)
        {
            Canal.IdEmpresa = IdEmpresa;

            var canalBusiness = new BusinessCanal();
            var retornoInsertCanal = canalBusiness.InsertCanalCadastro(context, Canal);

            if (!retornoInsertCanal.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoInsertCanal.Mensagem;

                return;
            }

            IdCanal = retornoInsertCanal.Data;
        }
        #endregion

        #region <Cargo>

        private void InsertCargo(Context context, Retorno retorno)
        {
            // InsertUpdateCargo performs the insert; its Data becomes IdCargo, which InsertUsuario
            // and each functionality link need later.
            Cargo.IdEmpresa = IdEmpresa;

            var cargoBusiness = new BusinessCargo();

            var retornoInsertCargo = cargoBusiness.InsertUpdateCargo(context, Cargo);

            if (!retornoInsertCargo.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoInsertCargo.Mensagem;

                return;
            }

            IdCargo = retornoInsertCargo.Data;
        }
        #endregion

        #region <Diretoria>

        private void InsertDiretoria(Context context, Retorno retorno)
        {
            Diretoria.IdEmpresa = IdEmpresa;

            var diretoriaBusiness = new BusinessDiretoria();
            var retornoInsertDiretoria = diretoriaBusiness.InsertDiretoriaCadastro(context, Diretoria);

            if (!retornoInsertDiretoria.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoInsertDiretoria.Mensagem;

                return;
            }

            IdDiretoria = retornoInsertDiretoria.Data;
        }
        #endregion

        #region <Regionals>

        private void InsertRegional(Context context, Retorno retorno)
        {
            // Needs IdDiretoria and IdCanal, so InsertDiretoria and InsertCanal must run first;
            // the process's retorno is also passed into InsertRegional, besides checking its
            // result.
            Regional.IdEmpresa = IdEmpresa;
            Regional.IdDiretoria = IdDiretoria;
            Regional.IdCanal = IdCanal;

            var regionalBusiness = new BusinessRegional(Regional);
            var retornoInsertRegional = regionalBusiness.InsertRegional(context, Regional, retorno, true);

            if (!retornoInsertRegional.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoInsertRegional.Mensagem;

                return;
            }

            IdRegional = retornoInsertRegional.Data;
        }

        #endregion

        #region <Filials>

        private void InsertFilial(Context context, Retorno retorno)
        {
            // IdRegional comes from the previous step, so the Filial cannot be saved before the
            // Regional.
            Filial.IdEmpresa = IdEmpresa;
            Filial.IdRegional = IdRegional;

            var endiretoriaBusiness = new BusinessFilial(Filial);
            var retornoInsertFilial = endiretoriaBusiness.InsertFilial(context, Filial, retorno, true);

            if (!retornoInsertFilial.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoInsertFilial.Mensagem;

                return;
            }

            IdFilial = retornoInsertFilial.Data;
        }

        #endregion

        #region <Usuario>

        private void InsertUsuario(Context context, Retorno retorno)
        {
            // Copies every id gathered so far. Example: company 10, cargo 3, canal 5, diretoria 7,
            // regional 9 and filial 11 are all set on the Usuario DTO before it is saved.
            Usuario.IdEmpresa = IdEmpresa;
            Usuario.IdCargo = IdCargo;
            Usuario.IdCanal = IdCanal;
            Usuario.IdDiretoria = IdDiretoria;
            Usuario.IdRegional = IdRegional;
            Usuario.IdFilial = IdFilial;

            var processoCadastroUsuario = new BusinessUsuario(Usuario);
            var retornoInsertUsuario = processoCadastroUsuario.InsertUsuario(context, Usuario, retorno, true);

            if (!retornoInsertUsuario.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = retornoInsertUsuario.Mensagem;

                return;
            }

            IdUsuario = retornoInsertUsuario.Data;
        }

        #endregion

        #region <FuncionalidadeCargo>

        private void InsertFuncionalidadeCargo(Context context, Retorno retorno)
        {
            // Saves one link per id, each with IdCargo. The loop stops at the first failure, and
            // the rollback in Processo then removes the links already written.
            foreach (var idfuncionalidade in ListaFuncionalidade)
            {
                var funcionalidadeCargo = new FuncionalidadeCargoDTO();

                funcionalidadeCargo.IdFuncionalidade = idfuncionalidade;
                funcionalidadeCargo.IdCargo = IdCargo;

                var funcionalidadeCargoBusiness = new FuncionalidadeCargoBusiness();
                var retornoFuncionalidadeCargo = funcionalidadeCargoBusiness.InsertFuncionalidadeCargo(context, funcionalidadeCargo);

                if (!retornoFuncionalidadeCargo.Sucesso)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoFuncionalidadeCargo.Mensagem;

                    return;
                }
            }
        }

        #endregion
    }
}
