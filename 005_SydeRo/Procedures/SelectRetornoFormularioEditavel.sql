CREATE PROCEDURE [dbo].[SelectRetornoFormularioEditavel]
    @IdEmpresa INT,
    @IdUsuario INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The editable forms of the company dated in the period that the user executes or evaluates:
    -- each question (with its step as subject) and answer, with the answer's status and when it was
    -- last changed; by form, question and answer order.
    SELECT F.Nome AS TituloRelatorio, F.Descricao AS SubTituloRelatorio, CAST(F.Id AS VARCHAR(10)) AS Id, F.Nome AS Formulario, Q.Id AS IdQuestionario,
           R.Id AS IdResposta, Q.Passo AS Assunto, Q.Nome AS Questionario, R.Resposta, R.Descricao, EX.Nome AS Executor, AV.Nome AS Avaliador,
           C.Nome AS Cliente, R.IdStatus, ST.Nome AS Status, CONVERT(VARCHAR(10), ISNULL(R.DataAtualizacao, R.DataInclusao), 103) AS DataAtualizacao,
           CONVERT(VARCHAR(5), ISNULL(R.DataAtualizacao, R.DataInclusao), 108) AS HoraAtualizacao, R.Ordem
    FROM [dbo].[FormularioEditavel] F
    INNER JOIN [dbo].[QuestionarioEditavel] Q ON Q.IdFormularioEditavel = F.Id AND Q.Ativo = 1
    INNER JOIN [dbo].[RespostaEditavel] R ON R.IdQuestionarioEditavel = Q.Id AND R.Ativo = 1
    LEFT JOIN [dbo].[Usuario] EX ON EX.Id = F.IdExecutor
    LEFT JOIN [dbo].[Usuario] AV ON AV.Id = F.IdAvaliador
    LEFT JOIN [dbo].[Cliente] C ON C.Id = F.IdCliente
    LEFT JOIN [dbo].[Valor] ST ON ST.Id = R.IdStatus
    WHERE F.IdEmpresa = @IdEmpresa AND F.Ativo = 1 AND (F.IdExecutor = @IdUsuario OR F.IdAvaliador = @IdUsuario)
      AND CAST(F.DataRelatorio AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
    ORDER BY F.Id, Q.Ordem, Q.Id, R.Ordem, R.Id
END
