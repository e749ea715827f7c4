CREATE PROCEDURE [dbo].[SelectRetornoFormularioEditavelPorId]
    @IdFormularioEditavel INT,
    @Interno BIT
AS
BEGIN
    -- One editable report as it is printed and mailed: one row an active answer of its active
    -- questions, in the questions' and answers' order, with the report's heading (form and client),
    -- people and status and its last change as dd/mm/yyyy and hh:mm. @Interno says whether the
    -- company itself reads it; both views hold the same rows.
    SELECT FE.Nome AS TituloRelatorio, C.Nome AS SubTituloRelatorio, CAST(FE.Id AS VARCHAR(10)) AS Id, FE.Nome AS Formulario,
           Q.Id AS IdQuestionario, R.Id AS IdResposta, Q.Passo AS Assunto, Q.Nome AS Questionario, R.Resposta, R.Descricao,
           E.Nome AS Executor, A.Nome AS Avaliador, C.Nome AS Cliente, FE.StatusProcesso AS IdStatus, S.Nome AS Status,
           CONVERT(VARCHAR(10), ISNULL(FE.DataAtualizacao, FE.DataInclusao), 103) AS DataAtualizacao,
           CONVERT(VARCHAR(5), ISNULL(FE.DataAtualizacao, FE.DataInclusao), 108) AS HoraAtualizacao, Q.Ordem
    FROM [dbo].[FormularioEditavel] FE
    INNER JOIN [dbo].[QuestionarioEditavel] Q ON Q.IdFormularioEditavel = FE.Id AND Q.Ativo = 1
    INNER JOIN [dbo].[RespostaEditavel] R ON R.IdQuestionarioEditavel = Q.Id AND R.Ativo = 1
    LEFT JOIN [dbo].[Cliente] C ON C.Id = FE.IdCliente
    LEFT JOIN [dbo].[Usuario] E ON E.Id = FE.IdExecutor
    LEFT JOIN [dbo].[Usuario] A ON A.Id = FE.IdAvaliador
    LEFT JOIN [dbo].[Valor] S ON S.Id = FE.StatusProcesso
    WHERE FE.Id = @IdFormularioEditavel
    ORDER BY Q.Ordem, Q.Id, R.Ordem, R.Id
END
