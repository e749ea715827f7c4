namespace ZenraVel
{
    /// <summary>
    /// Message keys. Callers pass a member's name (Traducao.txtX.ToString()) to
    /// DicionarioRepositorio.RetornarTermoTraduzido, which looks it up as Dicionario.Termo in the
    /// user's or the company's language.
    /// </summary>
    public enum Traducao
    {
        txtAlunoAlteradoSucesso,
        txtAlunoIncluidoSucesso,
        txtDadosAtualizadoComSucesso,
        txtErroAlterarImagemPerfil,
        txtErroAlterarSenha,
        txtErroAlterarStatusAluno,
        txtErroAtualizarDados,
        txtErroCarregarDadosPerfil,
        txtErroIncluirAluno,
        txtErroRealizarLogin,
        txtErroResetarSenha,
        txtOcorreuErro,
        txtOcorreuErroRetornarAluno,
        txtOcorreuErroRetornarListaAlunos,
        txtRegistroCadastrado,
        txtRegistroDuplicado,
        txtSenhasDigitadasNaoIguais,
        txtStatusAlunoAlteradoSucesso,
        txtValidaAlunoExiste
    }
}
