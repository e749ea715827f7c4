CREATE PROCEDURE [dbo].[SelectEmpresa]
    @IdEmpresa INT,
    @CampoBusca NVARCHAR(200) = NULL
AS
BEGIN
    -- One company with its e-mail settings; an empty @CampoBusca applies no text filter.
    SELECT E.Id, E.Ativo, E.DataInclusao, E.DataAtualizacao, E.Nome, E.Descricao, E.CNPJ, E.IdCompanhia,
           E.DataInicioExpediente, E.DataFimExpediente, E.SMTP, E.SMTPPorta, E.SMTPUsuario, E.SMTPSenha,
           E.SMTPEmailDe, E.SMTPSSL, E.EmailHTML
    FROM [dbo].[Empresa] E
    WHERE E.Id = @IdEmpresa
      AND (ISNULL(@CampoBusca, '') = '' OR E.Nome LIKE '%' + @CampoBusca + '%' OR E.Descricao LIKE '%' + @CampoBusca + '%')
END
