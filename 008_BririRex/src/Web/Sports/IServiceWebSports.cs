/*
 * Declares the WCF service contract that the web layer uses to reach the sports module. It covers
 * clubs, leagues, students, classes, courts, staff, schedules, sales, stock, cash flow, attendance
 * and boleto issuing, grouped into regions. The contract holds only signatures: each
 * [OperationContract] method becomes one remote operation whose arguments are ints, strings, int
 * arrays, dates or DTOs from the imported QualeMex namespaces. Every operation answers with a
 * ZenraVel Retorno, either bare or as Retorno<T> wrapping a DTO, a list, a string, a byte array or
 * a DataSet. Most reads pass IdUsuario and IdEmpresa beside their filters, and most Insert and
 * InsertUpdate operations take a single DTO.
 */
using QualeMex.Clientes;
using QualeMex.Escolas;
using QualeMex.Global;
using QualeMex.IntegracaoSports.BS2;
using QualeMex.Pedidos;
using QualeMex.Sports;
using QualeMex.Usuarios;
using ZenraVel.Retornos;
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;

namespace BririRex.Web.Sports
{
    /// <summary>
    /// [ServiceContract] lets WCF build endpoints from this interface, and only methods marked
    /// [OperationContract] are exposed. WCF names the message parts after the parameters, so
    /// renaming a parameter changes what clients must send even when C# callers still compile. WCF
    /// also refuses two operations with the same name in one contract, so an overload needs a
    /// distinct operation name.
    /// </summary>
    [ServiceContract]
    public interface IServiceWebSports
    {
        #region [ Clube ]        
        /// <summary>
        /// Search reads that take CampoBusca send the text as a plain string after IdUsuario and
        /// IdEmpresa. Several PorEmpresa reads further down reverse those two ints, so each
        /// signature must be checked before calling it.
        /// </summary>
        [OperationContract]
        Retorno<List<ClubeDTO>> SelectClube(int IdUsuario, int IdEmpresa, string CampoBusca);

        [OperationContract]
        Retorno<ClubeDTO> SelectClubePorId(int Id, int IdUsuario, int IdEmpresa);

        /// <summary>
        /// Unlike SelectClube, this list read takes no CampoBusca, only the user and company ids.
        /// </summary>
        [OperationContract]
        Retorno<List<ClubeDTO>> SelectClubeAtivo(int IdUsuario, int IdEmpresa);

        /// <summary>
        /// This toggle has no entity suffix. Every other toggle in the contract carries one, such
        /// as AtivarDesativarLiga or AtivarDesativarDoenca. Operation names must be unique in WCF,
        /// so a toggle for another entity cannot reuse this bare name.
        /// </summary>
        [OperationContract]
        Retorno AtivarDesativar(int Id, int IdUsuario, int IdEmpresa);

        /// <summary>
        /// Receives only the DTO, with no separate IdUsuario or IdEmpresa argument. Every Insert
        /// and InsertUpdate operation in the contract has this shape except
        /// InsertUpdateEscolaStatusApp.
        /// </summary>
        [OperationContract]
        Retorno InsertUpdateClube(ClubeDTO clube);
        #endregion

        #region [ Liga ]        
        [OperationContract]
        Retorno<List<LigaDTO>> SelectLiga(int IdUsuario, int IdEmpresa, string CampoBusca);

        [OperationContract]
        Retorno<LigaDTO> SelectLigaPorId(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno AtivarDesativarLiga(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno InsertUpdateLiga(LigaDTO liga);
        #endregion

        #region [ Doenca ]        
        [OperationContract]
        Retorno<List<DoencaDTO>> SelectDoenca(int IdUsuario, int IdEmpresa, string CampoBusca);

        /// <summary>
        /// Takes IdUsuario before IdEmpresa. The PorEmpresa reads for ConvenioMedico, TipoQuadra,
        /// Parentesco and TamanhoUniforme take IdEmpresa first. Both values are int, so a swapped
        /// argument still compiles and is sent as the wrong id.
        /// </summary>
        [OperationContract]
        Retorno<List<DoencaDTO>> SelectDoencaPorEmpresa(int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno<DoencaDTO> SelectDoencaPorId(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno AtivarDesativarDoenca(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno InsertUpdateDoenca(DoencaDTO doenca);
        #endregion

        #region [ ConvenioMedico ]        
        [OperationContract]
        Retorno<List<ConvenioMedicoDTO>> SelectConvenioMedico(int IdUsuario, int IdEmpresa, string CampoBusca);

        [OperationContract]
        Retorno<ConvenioMedicoDTO> SelectConvenioMedicoPorId(int Id, int IdUsuario, int IdEmpresa);

        /// <summary>
        /// The order here is IdEmpresa then IdUsuario, the reverse of SelectConvenioMedicoPorId
        /// just above.
        /// </summary>
        [OperationContract]
        Retorno<List<ConvenioMedicoDTO>> SelectConvenioMedicoPorEmpresa(int IdEmpresa, int IdUsuario);
        [OperationContract]
        Retorno AtivarDesativarConvenioMedico(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno InsertUpdateConvenioMedico(ConvenioMedicoDTO ConvenioMedico);
        #endregion

        #region [ TipoQuadra ]        
        [OperationContract]
        Retorno<List<TipoQuadraDTO>> SelectTipoQuadra(int IdUsuario, int IdEmpresa, string CampoBusca);

        [OperationContract]
        Retorno<TipoQuadraDTO> SelectTipoQuadraPorId(int Id, int IdUsuario, int IdEmpresa);

        /// <summary>
        /// Like the ConvenioMedico list read, this takes IdEmpresa first.
        /// </summary>
        [OperationContract]
        Retorno<List<TipoQuadraDTO>> SelectTipoQuadraPorEmpresa(int IdEmpresa, int IdUsuario);
        [OperationContract]
        Retorno AtivarDesativarTipoQuadra(int Id, int IdUsuario, int IdEmpresa);
        [OperationContract]
        Retorno InsertUpdateTipoQuadra(TipoQuadraDTO TipoQuadra);
        #endregion

        #region [ Colegio ]        
        /// <summary>
        /// Filters by an int[] of client ids, so one call can cover several clients.
        /// SelectColegioPorEmpresa below takes a single int IdCliente instead.
        /// </summary>
        [OperationContract]
        Retorno<List<ColegioDTO>> SelectColegio(int IdUsuario, int IdEmpresa, string CampoBusca, int[] IdCliente);

        [OperationContract]
        Retorno<ColegioDTO> SelectColegioPorId(int Id, int IdUsuario, int IdEmpresa);

        /// <summary>
        /// Takes IdEmpresa first and one IdCliente value, unlike the array taken by SelectColegio.
        /// </summary>
        [OperationContract]
        Retorno<List<ColegioDTO>> SelectColegioPorEmpresa(int IdEmpresa, int IdUsuario, int IdCliente);
        [OperationContract]
        Retorno AtivarDesativarColegio(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno InsertUpdateColegio(ColegioDTO Colegio);
        #endregion

        #region [ Parentesco ]        
        [OperationContract]
        Retorno<List<ParentescoDTO>> SelectParentesco(int IdUsuario, int IdEmpresa, string CampoBusca);

        [OperationContract]
        Retorno<ParentescoDTO> SelectParentescoPorId(int Id, int IdUsuario, int IdEmpresa);

        /// <summary>
        /// IdEmpresa precedes IdUsuario here, as in the other PorEmpresa reads of the neighbouring
        /// regions.
        /// </summary>
        [OperationContract]
        Retorno<List<ParentescoDTO>> SelectParentescoPorEmpresa(int IdEmpresa, int IdUsuario);
        [OperationContract]
        Retorno AtivarDesativarParentesco(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno InsertUpdateParentesco(ParentescoDTO Parentesco);
        #endregion

        #region [ Responsavel ]        
        [OperationContract]
        Retorno<List<ResponsavelDTO>> SelectResponsavel(int IdUsuario, int IdEmpresa, string CampoBusca);

        [OperationContract]
        Retorno<ResponsavelDTO> SelectResponsavelPorId(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno AtivarDesativarResponsavel(int Id, int IdUsuario, int IdEmpresa);

        /// <summary>
        /// Takes ResponsavelCadastroDTO, the same type InsertUpdateResponsavelAluno accepts. The
        /// reads in this region return ResponsavelDTO instead.
        /// </summary>
        [OperationContract]
        Retorno InsertUpdateResponsavel(ResponsavelCadastroDTO Responsavel);
        #endregion

        #region [ TamanhoUniforme ]        
        [OperationContract]
        Retorno<List<TamanhoUniformeDTO>> SelectTamanhoUniforme(int IdUsuario, int IdEmpresa, string CampoBusca);

        [OperationContract]
        Retorno<TamanhoUniformeDTO> SelectTamanhoUniformePorId(int Id, int IdUsuario, int IdEmpresa);

        /// <summary>
        /// IdEmpresa comes first, matching the ConvenioMedico, TipoQuadra and Parentesco list
        /// reads.
        /// </summary>
        [OperationContract]
        Retorno<List<TamanhoUniformeDTO>> SelectTamanhoUniformePorEmpresa(int IdEmpresa, int IdUsuario);
        [OperationContract]
        Retorno AtivarDesativarTamanhoUniforme(int Id, int IdUsuario, int IdEmpresa);
        [OperationContract]
        Retorno InsertUpdateTamanhoUniforme(TamanhoUniformeDTO TamanhoUniforme);
        #endregion

        #region [ Religiao ]        
        [OperationContract]
        Retorno<List<ReligiaoDTO>> SelectReligiao(int IdUsuario, int IdEmpresa, string CampoBusca);

        [OperationContract]
        Retorno<ReligiaoDTO> SelectReligiaoPorId(int Id, int IdUsuario, int IdEmpresa);

        /// <summary>
        /// Takes no CampoBusca and keeps the IdUsuario, IdEmpresa order used by SelectReligiao.
        /// </summary>
        [OperationContract]
        Retorno<List<ReligiaoDTO>> SelectReligioesAtivas(int IdUsuario, int IdEmpresa);
        [OperationContract]
        Retorno AtivarDesativarReligiao(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno InsertUpdateReligiao(ReligiaoDTO Religiao);
        #endregion

        #region [ Turma ]
        /// <summary>
        /// Returns TurmaDTO items and filters clients by an int[]. The PorEmpresa and
        /// PorClienteEmpresa variants return CadastroTurmaDTO, the type InsertUpdateTurma accepts.
        /// </summary>
        [OperationContract]
        Retorno<List<TurmaDTO>> SelectTurma(int IdUsuario, int IdEmpresa, string CampoBusca, int[] IdCliente);

        [OperationContract]
        Retorno<TurmaDTO> SelectTurmaPorId(int Id, int IdUsuario, int IdEmpresa);

        /// <summary>
        /// This single-record read returns CadastroTurmaDTO, so it is the shape that matches
        /// InsertUpdateTurma. SelectTurmaPorId returns TurmaDTO.
        /// </summary>
        [OperationContract]
        Retorno<CadastroTurmaDTO> SelectCadastroTurmaPorId(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno<List<CadastroTurmaDTO>> SelectTurmaPorEmpresa(int IdEmpresa, int IdUsuario);

        /// <summary>
        /// Takes one IdCliente int, after IdEmpresa and IdUsuario.
        /// </summary>
        [OperationContract]
        Retorno<List<CadastroTurmaDTO>> SelectTurmaPorClienteEmpresa(int IdEmpresa, int IdUsuario, int IdCliente);
        /// <summary>
        /// Returns court DTOs for one IdTurma even though it sits in the Turma region. The ids
        /// arrive as IdEmpresa, IdUsuario, IdTurma.
        /// </summary>
        [OperationContract]
        Retorno<List<QuadraDTO>> SelectQuadraPorTurmaEmpresa(int IdEmpresa, int IdUsuario, int IdTurma);

        [OperationContract]
        Retorno AtivarDesativarTurma(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno InsertUpdateTurma(CadastroTurmaDTO Turma);
        #endregion

        #region [ Categoria Turma ]
        /// <summary>
        /// This region has no toggle operation, so category records are only read or written
        /// through InsertUpdateCategoriaTurma.
        /// </summary>
        [OperationContract]
        Retorno<List<CategoriaTurmaDTO>> SelectCategoriaTurmaPorEmpresa(int IdEmpresa, int IdUsuario);
        [OperationContract]
        Retorno<List<CategoriaTurmaDTO>> SelectCategoriaTurmaPorTurma(int IdEmpresa, int IdUsuario, int IdTurma);
        [OperationContract]
        Retorno<CategoriaTurmaDTO> SelectCategoriaTurmaPorId(int Id, int IdUsuario, int IdEmpresa);
        [OperationContract]
        Retorno InsertUpdateCategoriaTurma(CategoriaTurmaDTO CategoriaTurma);
        #endregion

        #region [ Quadra ]
        /// <summary>
        /// Takes a single int IdCliente, while SelectQuadraPorClienteEmpresa takes an int[]. That
        /// is the reverse of the Colegio pair above.
        /// </summary>
        [OperationContract]
        Retorno<List<QuadraDTO>> SelectQuadra(int IdUsuario, int IdEmpresa, string CampoBusca, int IdCliente);

        [OperationContract]
        Retorno<QuadraDTO> SelectQuadraPorId(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno<List<QuadraDTO>> SelectQuadraPorEmpresa(int IdEmpresa, int IdUsuario);

        /// <summary>
        /// The client filter here is an array, placed after IdEmpresa and IdUsuario.
        /// </summary>
        [OperationContract]
        Retorno<List<QuadraDTO>> SelectQuadraPorClienteEmpresa(int IdEmpresa, int IdUsuario, int[] IdCliente);

        [OperationContract]
        Retorno AtivarDesativarQuadra(int Id, int IdUsuario, int IdEmpresa);
        [OperationContract]
        Retorno InsertUpdateQuadra(QuadraDTO Quadra);
        #endregion

        #region [ Aluno ]
        /// <summary>
        /// Each filter is its own parameter. The int[] arguments hold sets of ids or flags, Ativo
        /// among them, and SituacaoFinanceira is a string. SelectAlunoExtrair repeats these
        /// thirteen parameters in the same order, so a filter added to only one of them leaves the
        /// list and the export out of step.
        /// </summary>
        [OperationContract]
        Retorno<List<AlunoDTO>> SelectAluno(int IdUsuario, int IdEmpresa, string CampoBusca, int[] IdSexo, int[] IdPeDominante, int[] IdColegio, int[] IdTamanhoUniforme, int[] IdClubePreferencia, int[] IdTipoAluno, int[] Ativo, int[] IdCliente, int[] IdCategoriaProduto, string SituacaoFinanceira);

        /// <summary>
        /// Returns a DataSet instead of typed DTOs. WCF serializes a DataSet with its schema and
        /// rows, so the export's columns are defined on the service side rather than by a contract
        /// type.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectAlunoExtrair(int IdUsuario, int IdEmpresa, string CampoBusca, int[] IdSexo, int[] IdPeDominante, int[] IdColegio, int[] IdTamanhoUniforme, int[] IdClubePreferencia, int[] IdTipoAluno, int[] Ativo, int[] IdCliente, int[] IdCategoriaProduto, string SituacaoFinanceira);

        /// <summary>
        /// Takes the first eleven parameters of SelectAlunoExtrair, ending at IdCliente. It has no
        /// IdCategoriaProduto or SituacaoFinanceira.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectResponsavelAlunoExtrair(int IdUsuario, int IdEmpresa, string CampoBusca, int[] IdSexo, int[] IdPeDominante, int[] IdColegio, int[] IdTamanhoUniforme, int[] IdClubePreferencia, int[] IdTipoAluno, int[] Ativo, int[] IdCliente);

        /// <summary>
        /// Returns AlunoCadastroDTO, the type InsertUpdateAluno accepts. SelectAluno and
        /// SelectAlunoPorCPF return AlunoDTO.
        /// </summary>
        [OperationContract]
        Retorno<AlunoCadastroDTO> SelectAlunoPorId(int Id, int IdUsuario, int IdEmpresa);

        /// <summary>
        /// The CPF is sent as a string in first position, followed by the usual user and company
        /// ids.
        /// </summary>
        [OperationContract]
        Retorno<AlunoDTO> SelectAlunoPorCPF(string CPF, int IdUsuario, int IdEmpresa);

        /// <summary>
        /// Returns one string rather than a list, for a single IdCliente.
        /// SelectFuncionarioAutoComplete has the same shape.
        /// </summary>
        [OperationContract]
        Retorno<string> SelectAlunoAutoComplete(int IdUsuario, int IdEmpresa, int IdCliente);

        [OperationContract]
        Retorno AtivarDesativarAluno(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno InsertUpdateAluno(AlunoCadastroDTO Aluno);
        #endregion

        #region [Responsavel Aluno]

        /// <summary>
        /// Lists ResponsavelAlunoDTO items for one IdAluno. The per-id read below returns
        /// ResponsavelCadastroDTO instead.
        /// </summary>
        [OperationContract]
        Retorno<List<ResponsavelAlunoDTO>> SelectResponsavelPorAluno(int IdAluno, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno<ResponsavelCadastroDTO> SelectResponsavelAlunoPorId(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno AtivarDesativarResponsavelAluno(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno InsertUpdateResponsavelAluno(ResponsavelCadastroDTO Responsavel);

        #endregion

        #region [AlunoDocumento]
        [OperationContract]
        Retorno<List<AlunoDocumentoDTO>> SelectDocumentoAluno(int IdAluno, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno<List<ResponsavelDocumentoDTO>> SelectDocumentoResponsavel(int IdResponsavel, int IdUsuario, int IdEmpresa);

        /// <summary>
        /// One toggle serves this region and takes only an Id. Student and guardian documents still
        /// use separate DTO types and separate write operations.
        /// </summary>
        [OperationContract]
        Retorno AtivarDesativarDocumento(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno InsertUpdateAlunoDocumento(AlunoDocumentoDTO AlunoDocumento);

        [OperationContract]
        Retorno InsertUpdateResponsavelDocumento(ResponsavelDocumentoDTO responsavelDocumento);
        #endregion

        #region [ GradeAula ]

        /// <summary>
        /// Returns UsuarioDTO items rather than FuncionarioDTO, although it sits with the class
        /// schedule operations.
        /// </summary>
        [OperationContract]
        Retorno<List<UsuarioDTO>> SelectProfessorPorEmpresa(int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno<List<GradeAulaDTO>> SelectGradeAula(int IdUsuario, int IdEmpresa, string CampoBusca);

        [OperationContract]
        Retorno<GradeAulaCadastroDTO> SelectGradeAulaPorId(int Id, int IdUsuario, int IdEmpresa);

        /// <summary>
        /// Returns a bare Retorno, so the validation outcome is carried by Retorno itself and not
        /// by a typed payload.
        /// </summary>
        [OperationContract]
        Retorno ValidaAgendaSports(int Id, int IdUsuario, int IdEmpresa);

        /// <summary>
        /// SelectGradeAulaCalendario and SelectGradeAulaFixa put IdCliente first. The per-day reads
        /// below put it third, after IdUsuario and IdEmpresa and before IdDiaSemana.
        /// </summary>
        [OperationContract]
        Retorno<List<GradeAulaCalendarioDTO>> SelectGradeAulaCalendario(int IdCliente, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno<List<GradeAulaFixaDTO>> SelectGradeAulaFixa(int IdCliente, int IdUsuario, int IdEmpresa);

        /// <summary>
        /// SelectGradeAulaAluno, SelectGradeAulaEscola and SelectGradeAulaProfessor share the order
        /// IdUsuario, IdEmpresa, IdCliente, IdDiaSemana, with a single day per call.
        /// </summary>
        [OperationContract]
        Retorno<List<GradeAulaAlunoDTO>> SelectGradeAulaAluno(int IdUsuario, int IdEmpresa, int IdCliente, int IdDiaSemana);

        [OperationContract]
        Retorno<List<GradeAulaEscolaDTO>> SelectGradeAulaEscola(int IdUsuario, int IdEmpresa, int IdCliente, int IdDiaSemana);

        [OperationContract]
        Retorno<List<GradeAulaProfessorDTO>> SelectGradeAulaProfessor(int IdUsuario, int IdEmpresa, int IdCliente, int IdDiaSemana);

        [OperationContract]
        Retorno AtivarDesativarGradeAula(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno InsertUpdateGradeAula(GradeAulaCadastroDTO gradeAula);

        [OperationContract]
        Retorno<List<DiasSemanaDTO>> SelectComboDiasSemana(int IdUsuario, int IdEmpresa);

        /// <summary>
        /// Takes several days as an int[] IdDiaSemana, plus client, category, court and class ids.
        /// Both times are strings, and the answer is a Retorno&lt;string&gt; rather than a time
        /// type.
        /// </summary>
        [OperationContract]
        Retorno<string> SelectHoraTermino(int IdUsuario, int IdEmpresa, int[] IdDiaSemana, int IdCliente, int IdCategoriaTurma, int IdQuadra, int IdTurma, string HoraInicio, string HoraTermino);

        [OperationContract]
        Retorno<AgendaSportsDTO> SelectAgendaSportsPorId(int Id, int IdUsuario, int IdEmpresa);

        /// <summary>
        /// This write and ExcluirAgendaSports take the whole AgendaSportsDTO, with the parameter
        /// named gradeAula. AtivarDesativarAgendaSports needs only the Id.
        /// </summary>
        [OperationContract]
        Retorno InsertUpdateAgendaSports(AgendaSportsDTO gradeAula);

        [OperationContract]
        Retorno AtivarDesativarAgendaSports(int Id, int IdUsuario, int IdEmpresa);

        /// <summary>
        /// Removal is requested with the full DTO, not an Id like the toggles.
        /// </summary>
        [OperationContract]
        Retorno ExcluirAgendaSports(AgendaSportsDTO gradeAula);

        #endregion

        #region [ GradeAulaTurma ]

        [OperationContract]
        Retorno<List<GradeAulaTurmaDTO>> SelectGradeAulaTurma(int IdUsuario, int IdEmpresa, int IdGradeAula);

        [OperationContract]
        Retorno AtivarDesativarGradeAulaTurma(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno InsertUpdateGradeAulaTurma(GradeAulaTurmaDTO gradeAulaTurma);

        #endregion

        #region [ TipoAgendaSports ]

        /// <summary>
        /// IdCliente is int?, the only nullable parameter in the contract, so a client may send no
        /// value for it. IdEmpresa again precedes IdUsuario.
        /// </summary>
        [OperationContract]
        Retorno<List<TipoAgendaSportsDTO>> SelectTipoAgendaSportsPorEmpresa(int IdEmpresa, int IdUsuario, int? IdCliente);

        [OperationContract]
        Retorno<TipoAgendaSportsDTO> SelectTipoAgendaSportsPorId(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno AtivarDesativarTipoAgendaSports(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno InsertUpdateTipoAgendaSports(TipoAgendaSportsDTO TipoAgendaSports);
        #endregion

        #region [ Horario ]        
        [OperationContract]
        Retorno<List<HorarioDTO>> SelectHorario(int IdUsuario, int IdEmpresa, string CampoBusca);

        [OperationContract]
        Retorno<HorarioDTO> SelectHorarioPorId(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno AtivarDesativarHorario(int Id, int IdUsuario, int IdEmpresa);

        /// <summary>
        /// The HorarioDTO parameter is named clube. WCF uses parameter names in the message, so
        /// changing that name changes what clients send.
        /// </summary>
        [OperationContract]
        Retorno InsertUpdateHorario(HorarioDTO clube);
        #endregion

        #region [ Funcionario ]
        /// <summary>
        /// SelectFuncionario and SelectFuncionarioExtrair take the same six parameters in the same
        /// order. The list returns FuncionarioDTO items and the extract returns a DataSet.
        /// </summary>
        [OperationContract]
        Retorno<List<FuncionarioDTO>> SelectFuncionario(int IdUsuario, int IdEmpresa, string CampoBusca, int[] IdCargo, int[] Ativo, int[] IdCliente);

        [OperationContract]
        Retorno<DataSet> SelectFuncionarioExtrair(int IdUsuario, int IdEmpresa, string CampoBusca, int[] IdCargo, int[] Ativo, int[] IdCliente);

        [OperationContract]
        Retorno<FuncionarioDTO> SelectFuncionarioPorId(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno<FuncionarioDTO> SelectFuncionarioPorCPF(string CPF, int IdUsuario, int IdEmpresa);

        /// <summary>
        /// This toggle takes only IdUsuario and IdEmpresa, with no separate record Id as the other
        /// toggles have.
        /// </summary>
        [OperationContract]
        Retorno AtivarDesativarFuncionario(int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno<string> SelectFuncionarioAutoComplete(int IdUsuario, int IdEmpresa, int IdCliente);

        /// <summary>
        /// This is the region's only write and is named Insert rather than InsertUpdate.
        /// </summary>
        [OperationContract]
        Retorno InsertFuncionario(FuncionarioDTO Funcionario);
        #endregion

        #region [ Carga Horaria ]
        [OperationContract]
        Retorno<UsuarioCargaHorariaDTO> SelectFuncionarioCargaHorariaPorId(int Id, int IdUsuario, int IdEmpresa);

        /// <summary>
        /// Both reads start with a parameter named Id, followed by a separate IdUsuario. In
        /// PorUsuario these are two different arguments, so they must not be swapped.
        /// </summary>
        [OperationContract]
        Retorno<List<UsuarioCargaHorariaDTO>> SelectFuncionarioCargaHorariaPorUsuario(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno InsertUpdateUsuarioCargaHoraria(UsuarioCargaHorariaDTO usuarioCargaHoraria);

        [OperationContract]
        Retorno AtivarDesativarCargaHoraria(int Id, int IdUsuario, int IdEmpresa);
        #endregion

        #region [ Funcionario Documento ]
        [OperationContract]
        Retorno<List<FuncionarioDocumentoDTO>> SelectDocumentoFuncionario(int IdFuncionario, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno AtivarDesativarFuncionarioDocumento(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno InsertUpdateFuncionarioDocumento(FuncionarioDocumentoDTO FuncionarioDocumento);
        #endregion

        #region [ Escola ]        
        /// <summary>
        /// Places int[] IdCliente before CampoBusca, the reverse of SelectColegio and SelectTurma.
        /// </summary>
        [OperationContract]
        Retorno<List<EscolaDTO>> SelectEscola(int IdUsuario, int IdEmpresa, int[] IdCliente, string CampoBusca);

        [OperationContract]
        Retorno<EscolaDTO> SelectEscolaPorId(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno AtivarDesativarEscola(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno InsertEscola(EscolaDTO Escola);
        /// <summary>
        /// Takes exactly the parameters of SelectEscola, in the same order, and returns
        /// EscolaImagemDTO items.
        /// </summary>
        [OperationContract]
        Retorno<List<EscolaImagemDTO>> SelectEscolaImagens(int IdUsuario, int IdEmpresa, int[] IdCliente, string CampoBusca);
        #endregion
        #region [Carga Horaria Escola]
        [OperationContract]
        Retorno<EscolaCargaHorariaDTO> SelectEscolaCargaHorariaPorId(int Id, int IdUsuario, int IdEmpresa);

        /// <summary>
        /// The Id here selects the school whose carga horaria entries are listed.
        /// SelectEscolaCargaHorariaPorId uses the same Id parameter for one entry.
        /// </summary>
        [OperationContract]
        Retorno<List<EscolaCargaHorariaDTO>> SelectEscolaCargaHorariaPorEscola(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno InsertUpdateEscolaCargaHoraria(EscolaCargaHorariaDTO escolaCargaHoraria);

        [OperationContract]
        Retorno AtivarDesativarEscolaCargaHoraria(int Id, int IdUsuario, int IdEmpresa);
        /// <summary>
        /// This is the one InsertUpdate operation that takes ids instead of a DTO. They arrive as
        /// Id, IdUsuario, IdEmpresa, like the toggles.
        /// </summary>
        [OperationContract]
        Retorno InsertUpdateEscolaStatusApp(int Id, int IdUsuario, int IdEmpresa);
        #endregion

        #region [ ClienteDocumento ]
        [OperationContract]
        Retorno<List<ClienteDocumentoDTO>> SelectClienteDocumento(int IdCliente, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno AtivarDesativarClienteDocumento(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno InsertUpdateClienteDocumento(ClienteDocumentoDTO ClienteDocumento);
        #endregion

        #region [ AlunoTurma ]

        /// <summary>
        /// Ends with IdTurma. The Geral variant below puts IdTurma between IdUsuario and IdEmpresa
        /// and adds IdCliente.
        /// </summary>
        [OperationContract]
        Retorno<List<AlunoTurmaDTO>> SelectAlunoTurmaPorTurma(int IdUsuario, int IdEmpresa, int IdTurma);
        [OperationContract]
        Retorno<List<AlunoTurmaGeralDTO>> SelectAlunoTurmaPorTurmaGeral(int IdUsuario, int IdTurma, int IdEmpresa, int IdCliente);
        [OperationContract]
        Retorno AtivarDesativarAlunoTurma(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno InsertAlunoTurma(AlunoTurmaDTO alunoTurma);

        /// <summary>
        /// Uses Id as the first parameter for the student whose class links are listed, mirroring
        /// the PorTurma read.
        /// </summary>
        [OperationContract]
        Retorno<List<AlunoTurmaDTO>> SelectAlunoTurmaPorAluno(int Id, int IdUsuario, int IdEmpresa);

        #endregion

        #region [ Professor Turma ]

        [OperationContract]
        Retorno<List<FuncionarioTurmaDTO>> SelectFuncionarioTurmaPorTurma(int IdUsuario, int IdEmpresa, int IdTurma);
        /// <summary>
        /// Same parameter order as SelectAlunoTurmaPorTurmaGeral: IdUsuario, IdTurma, IdEmpresa,
        /// IdCliente.
        /// </summary>
        [OperationContract]
        Retorno<List<FuncionarioTurmaGeralDTO>> SelectFuncionarioTurmaPorTurmaGeral(int IdUsuario, int IdTurma, int IdEmpresa, int IdCliente);

        [OperationContract]
        Retorno AtivarDesativarFuncionarioTurma(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno InsertFuncionarioTurma(FuncionarioTurmaDTO funcionarioalunoTurma);

        #endregion

        #region [Quadra Carga Horaria]
        [OperationContract]
        Retorno<QuadraCargaHorariaDTO> SelectQuadraCargaHorariaPorId(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno<List<QuadraCargaHorariaDTO>> SelectQuadraCargaHorariaPorQuadra(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno InsertUpdateQuadraCargaHoraria(QuadraCargaHorariaDTO quadraCargaHoraria);

        [OperationContract]
        Retorno AtivarDesativarQuadraCargaHoraria(int Id, int IdUsuario, int IdEmpresa);
        #endregion

        #region [ QuadraImagem ]
        /// <summary>
        /// Court images are only listed and toggled here; this region has no write operation.
        /// </summary>
        [OperationContract]
        Retorno<List<QuadraImagemDTO>> SelectQuadraImagem(int IdQuadra, int IdUsuario, int IdEmpresa);
        [OperationContract]
        Retorno AtivarDesativarQuadraImagem(int Id, int IdUsuario, int IdEmpresa);
        #endregion

        #region [ ObservacoesMedicas ]
        [OperationContract]
        Retorno<ObservacoesMedicasDTO> SelectObservacoesMedicasPorId(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno<List<ObservacoesMedicasDTO>> SelectObservacoesMedicasPorAluno(int IdAluno, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno AtivarDesativarObservacoesMedicas(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno InsertUpdateObservacoesMedicas(ObservacoesMedicasDTO ObservacoesMedicas);
        #endregion

        #region [ Produto Sports ]
        /// <summary>
        /// SelectProdutoSports and SelectProdutoSportsExtrair take the same six parameters in the
        /// same order. Only the return shape differs.
        /// </summary>
        [OperationContract]
        Retorno<List<ProdutoSportsDTO>> SelectProdutoSports(int IdUsuario, int IdEmpresa, string CampoBusca, int[] Ativo, int[] IdCliente, int[] IdCategoriaSports);

        [OperationContract]
        Retorno<DataSet> SelectProdutoSportsExtrair(int IdUsuario, int IdEmpresa, string CampoBusca, int[] Ativo, int[] IdCliente, int[] IdCategoriaSports);

        /// <summary>
        /// Takes an int[] of clients, while SelectProdutoSportsPorIdEmpresa takes only the user and
        /// company ids.
        /// </summary>
        [OperationContract]
        Retorno<List<ProdutoSportsDTO>> SelectProdutoSportsPorIdCliente(int IdUsuario, int IdEmpresa, int[] IdCliente);

        [OperationContract]
        Retorno<List<ProdutoSportsDTO>> SelectProdutoSportsPorIdEmpresa(int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno<ProdutoSportsDTO> SelectProdutoSportsPorId(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno AtivarDesativarProdutoSports(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno InsertUpdateProdutoSports(ProdutoSportsDTO produtoSports);

        /// <summary>
        /// Categories here are listed and written only, with no toggle or per-id read.
        /// </summary>
        [OperationContract]
        Retorno<List<CategoriaProdutoSportsDTO>> SelectCategoriaProdutoSports(int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno InsertUpdateCategoriaProdutoSports(CategoriaProdutoSportsDTO categoriaProdutoSports);
        #endregion

        #region [ Venda Sports ]
        /// <summary>
        /// Takes Ativo as a single int and IdCliente as an int[]. SelectVendaSportsExtrair instead
        /// takes one IdCliente and a CampoBusca, and has no Ativo, IdAluno or IdVendaProdutoSports.
        /// Unlike the Aluno and Funcionario pairs, the list and the export do not share one filter
        /// set.
        /// </summary>
        [OperationContract]
        Retorno<List<VendaSportsDTO>> SelectVendaSports(int IdUsuario, int IdEmpresa, int[] IdCliente, DateTime DataInicio, DateTime DataTermino, int Ativo, int[] IdAluno, int[] IdVendaProdutoSports, int[] IdCategoriaProduto);

        [OperationContract]
        Retorno<DataSet> SelectVendaSportsExtrair(int IdUsuario, int IdEmpresa, string CampoBusca, int IdCliente, DateTime DataInicio, DateTime DataTermino, int[] IdCategoriaProduto);

        [OperationContract]
        Retorno<VendaSportsDTO> SelectVendaSportsPorId(int Id, int IdUsuario, int IdEmpresa);

        /// <summary>
        /// A sale can be read in three shapes by the same Id: VendaSportsDTO,
        /// ImpressaoVendaSportsDTO and ReciboVendaSportsDTO.
        /// </summary>
        [OperationContract]
        Retorno<ImpressaoVendaSportsDTO> SelectVendaSportsImpressaoPorId(int Id, int IdUsuario, int IdEmpresa);

		[OperationContract]
		Retorno<ReciboVendaSportsDTO> SelectVendaSportsReciboPorIdVenda(int Id, int IdUsuario, int IdEmpresa);

		[OperationContract]
        Retorno InsertUpdateVendaSports(VendaSportsDTO vendaSports);

        /// <summary>
        /// UpdateStatusVendaSports and UpdateStatusFluxoCaixaSports share one shape. The new
        /// IdStatus comes first, then the target id, the user and company ids, and a Motivo string.
        /// </summary>
        [OperationContract]
        Retorno UpdateStatusVendaSports(int IdStatus, int IdVenda, int IdUsuario, int IdEmpresa, string Motivo);

        [OperationContract]
        Retorno UpdateStatusFluxoCaixaSports(int IdStatus, int IdFluxoCaixa, int IdUsuario, int IdEmpresa, string Motivo);

        /// <summary>
        /// Sends a VendaSportsDTO and receives one back inside the Retorno. WCF serializes
        /// arguments, so service-side changes never reach the caller's object; callers must use the
        /// returned DTO.
        /// </summary>
        [OperationContract]
        Retorno<VendaSportsDTO> VerificaValorProdutos(VendaSportsDTO VendaSports);

		[OperationContract]
		Retorno<List<CondicaoPagamentoDTO>> SelectCondicaoPagamentoSports(int IdUsuario, int IdEmpresa);

		/// <summary>
		/// Returns a bare Retorno for one IdAluno, so the check's result is carried by Retorno
		/// itself.
		/// </summary>
		[OperationContract]
        Retorno VerificaResponsavelAluno(int IdAluno, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno<List<VendaSportsDTO>> SelectVendaSportsPorIdAluno(int IdAluno, int IdUsuario, int IdEmpresa);

        /// <summary>
        /// Adds an int Ano between IdAluno and IdUsuario.
        /// </summary>
        [OperationContract]
        Retorno<List<DemonstrativoPagSportDTO>> SelectBoletoSportsPorIdAluno(int IdAluno, int Ano, int IdUsuario, int IdEmpresa);
        #endregion

        #region [ Estoque Sports ]

        /// <summary>
        /// Takes a single IdCliente. The consolidated reads below take int[] filters and a single
        /// Data, and put IdEmpresa first.
        /// </summary>
        [OperationContract]
        Retorno<List<EstoqueSportsDTO>> SelectEstoqueSports(int IdUsuario, int IdEmpresa, int IdCliente);

        [OperationContract]
        Retorno<EstoqueSportsDTO> SelectEstoqueSportsPorId(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno AtivarDesativarEstoqueSports(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno InsertUpdateEstoqueSports(EstoqueSportsDTO EstoqueSports);

        /// <summary>
        /// SelectEstoqueSportsConsolidado and its two Exportar variants take the same six
        /// parameters in the same order. The consolidated read returns typed DTOs and the exports
        /// return DataSets.
        /// </summary>
        [OperationContract]
        Retorno<List<EstoqueSportsConsolidadoDTO>> SelectEstoqueSportsConsolidado(int IdEmpresa, int IdUsuario, int[] IdCliente, int[] IdProdutoSports, int[] IdCategoriaSports, DateTime Data);

        [OperationContract]
        Retorno<List<EstoqueSportsDTO>> SelectEstoqueSportsPorIdProduto(int IdUsuario, int IdEmpresa, int IdCliente, int IdProdutoSports);

        [OperationContract]
        Retorno<DataSet> SelectEstoqueSportsConsolidadoExportar(int IdEmpresa, int IdUsuario, int[] IdCliente, int[] IdProdutoSports, int[] IdCategoriaSports, DateTime Data);

        [OperationContract]
        Retorno<DataSet> SelectEstoqueProdutoSportsConsolidadoExportar(int IdEmpresa, int IdUsuario, int[] IdCliente, int[] IdProdutoSports, int[] IdCategoriaSports, DateTime Data);

        #endregion

        #region [ Fluxo Caixa ]

        /// <summary>
        /// Every Fluxo Caixa read shares IdUsuario, IdEmpresa, IdCliente, DataInicio, DataTermino
        /// in that order. SelectFluxoCaixaAnalitico adds IdTipoStatusPagamento at the end.
        /// </summary>
        [OperationContract]
        Retorno<List<FluxoCaixaDTO>> SelectFluxoCaixa(int IdUsuario, int IdEmpresa, int IdCliente, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno<DataSet> SelectFluxoCaixaExtrair(int IdUsuario, int IdEmpresa, int IdCliente, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno<FluxoCaixaDTO> SelectFluxoCaixaPorId(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno InsertUpdateFluxoCaixa(FluxoCaixaDTO fluxoCaixa);

        [OperationContract]
        Retorno<List<FluxoCaixaSinteticoDTO>> SelectFluxoCaixaSintetico(int IdUsuario, int IdEmpresa, int IdCliente, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno<List<FluxoCaixaAnaliticoDTO>> SelectFluxoCaixaAnalitico(int IdUsuario, int IdEmpresa, int IdCliente, DateTime DataInicio, DateTime DataTermino, int IdTipoStatusPagamento);
        #endregion

        #region [ Chamada ]
        /// <summary>
        /// All Chamada operations put IdEmpresa before IdUsuario. All of them return DataSets
        /// except SelectChamadaPorAluno.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectChamadaPorId(int IdEmpresa, int IdUsuario, int IdChamada);

        /// <summary>
        /// SelectRelatorioChamada and both Exportar variants take the same eight parameters, with
        /// arrays for schools, staff, classes and courts and a date range.
        /// </summary>
        [OperationContract]
        Retorno<DataSet> SelectRelatorioChamada(int IdEmpresa, int IdUsuario, int[] IdEscola, int[] IdFuncionario, int[] IdTurma, int[] IdQuadra, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno<DataSet> SelectRelatorioChamadaAluno(int IdEmpresa, int IdUsuario, int IdChamada);

        [OperationContract]
        Retorno<DataSet> SelectRelatorioChamadaExportar(int IdEmpresa, int IdUsuario, int[] IdEscola, int[] IdFuncionario, int[] IdTurma, int[] IdQuadra, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno<DataSet> SelectRelatorioChamadaAlunoExportar(int IdEmpresa, int IdUsuario, int[] IdEscola, int[] IdFuncionario, int[] IdTurma, int[] IdQuadra, DateTime DataInicio, DateTime DataTermino);

        [OperationContract]
        Retorno<List<ChamadaPorAlunoDTO>> SelectChamadaPorAluno(int IdEmpresa, int IdUsuario, int IdAluno);
        #endregion

        #region [ Boleto ]
        /// <summary>
        /// Takes only the boleto number as a string and returns raw bytes in Retorno&lt;byte[]&gt;.
        /// No user or company id is passed.
        /// </summary>
        [OperationContract]
        Retorno<byte[]> ImpressaoBoletos(string numeroBoleto);
        #endregion

        #region [ Plano Aula ]
        /// <summary>
        /// Like SelectEscola, this puts the int[] IdCliente before CampoBusca.
        /// </summary>
        [OperationContract]
        Retorno<List<PlanoAulaDTO>> SelectPlanoAula(int IdUsuario, int IdEmpresa, int[] IdCliente, string CampoBusca);

        [OperationContract]
        Retorno<PlanoAulaDTO> SelectPlanoAulaPorId(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno AtivarDesativarPlanoAula(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno InsertUpdatePlanoAula(PlanoAulaDTO PlanoAula);

        /// <summary>
        /// Exercises of a lesson plan can be listed and toggled here, but this region has no write
        /// for them.
        /// </summary>
        [OperationContract]
        Retorno<List<PlanoAulaExercicioDTO>> SelectPlanoAulaExercicio(int IdUsuario, int IdEmpresa, int IdPlanoAula);

        [OperationContract]
        Retorno AtivarDesativarPlanoAulaExercicio(int Id, int IdUsuario, int IdEmpresa);
        #endregion

        #region [ Agenda Aluno Sports ]

        /// <summary>
        /// Lists entries for one IdAgendaSports, passed after the user and company ids.
        /// </summary>
        [OperationContract]
        Retorno<List<AgendaAlunoSportsDTO>> SelectAgendaAlunoSports(int IdUsuario, int IdEmpresa, int IdAgendaSports);

        [OperationContract]
        Retorno AtivarDesativarAgendaAlunoSports(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno InsertUpdateAgendaAlunoSports(AgendaAlunoSportsDTO agendaAlunoSports);

        [OperationContract]
        Retorno<AgendaAlunoSportsDTO> SelectAgendaAlunoSportsPorId(int Id, int IdUsuario, int IdEmpresa);
        #endregion

        #region [ Agenda Exercicio Sports ]

        /// <summary>
        /// Exercises of an agenda are only listed and toggled in this region.
        /// </summary>
        [OperationContract]
        Retorno<List<AgendaExercicioSportsDTO>> SelectAgendaExercicioSports(int IdUsuario, int IdEmpresa, int IdAgendaSports);

        [OperationContract]
        Retorno AtivarDesativarAgendaExercicioSports(int Id, int IdUsuario, int IdEmpresa);
        #endregion

        #region [ Exercicio ]
        [OperationContract]
        Retorno<List<ExercicioDTO>> SelectExercicio(int IdUsuario, int IdEmpresa, string CampoBusca);

        [OperationContract]
        Retorno<ExercicioDTO> SelectExercicioPorId(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno AtivarDesativarExercicio(int Id, int IdUsuario, int IdEmpresa);

        [OperationContract]
        Retorno InsertUpdateExercicio(ExercicioDTO Exercicio);

        #endregion

        #region [ Exercicio Imagem ]
        /// <summary>
        /// Takes both IdExercicio and the image Id, and only deactivates; there is no matching
        /// activate operation.
        /// </summary>
        [OperationContract]
        Retorno DesativarExercicioImagem(int IdExercicio, int Id, int IdUsuario, int IdEmpresa);
        #endregion

        #region [ Tipo Exercicio ]
        /// <summary>
        /// Tipo Exercicio and Objetivo Aula each expose a company list and one InsertUpdate, with
        /// no per-id read or toggle. Both list reads take IdEmpresa first.
        /// </summary>
        [OperationContract]
        Retorno<List<TipoExercicioDTO>> SelectTipoExercicioPorEmpresa(int IdEmpresa, int IdUsuario);

        [OperationContract]
        Retorno InsertUpdateTipoExercicio(TipoExercicioDTO TipoExercicio);
        #endregion

        #region [ Objetivo Aula ]
        [OperationContract]
        Retorno<List<ObjetivoAulaDTO>> SelectObjetivoAulaPorEmpresa(int IdEmpresa, int IdUsuario);

        [OperationContract]
        Retorno InsertUpdateObjetivoAula(ObjetivoAulaDTO ObjetivoAula);
        #endregion

        #region [ BS2 ]
        /// <summary>
        /// The BS2 operations take no IdUsuario or IdEmpresa. AutenticacaoToken takes no arguments
        /// at all and returns RetornoAutenticacaoBS2DTO from the imported BS2 namespace.
        /// </summary>
        [OperationContract]
        Retorno<RetornoAutenticacaoBS2DTO> AutenticacaoToken();

        [OperationContract]
        Retorno CriarBoleto(DadosBoletoDTO boleto);

        /// <summary>
        /// Returns a bare Retorno even though it reads, and takes the boleto Id as a string.
        /// </summary>
        [OperationContract]
        Retorno ObterBoletoPorId(string Id);

        [OperationContract]
        Retorno CancelarBoletoPorId(CancelamentoBoletoBS2DTO cancelamentoBoleto);
        #endregion

        #region [ Asaas ]
        /// <summary>
        /// Takes IdVenda as a string, while EmissaoBoletoAvulsoAsaas takes it as an int, so clients
        /// must send the type each operation expects. The avulso variant also carries its own due
        /// date, a decimal value and an observation.
        /// </summary>
        [OperationContract]
        Retorno EmissaoBoletoAsaas(int IdUsuario, int IdEmpresa, string IdVenda);
        [OperationContract]
        Retorno EmissaoBoletoAvulsoAsaas(int IdUsuario, int IdEmpresa, int IdVenda, DateTime dataVencimento, decimal valor, string observacao);
        /// <summary>
        /// Takes neither IdUsuario nor IdEmpresa, only the int sale id and the boleto code string.
        /// </summary>
        [OperationContract]
        Retorno CancelarBoletoAsaas(int IdVenda, string CodigoBoleto);
        #endregion

        #region [ CategoriaAluno ]
        /// <summary>
        /// Keeps IdUsuario before IdEmpresa, unlike many PorEmpresa reads in this contract.
        /// </summary>
        [OperationContract]
        Retorno<List<CategoriaAlunoDTO>> SelectCategoriaAlunoPorIdEmpresa(int IdUsuario, int IdEmpresa);
        #endregion
    }
}
