CREATE PROCEDURE [dbo].[SelectCoachingMensal]
    @IdUsuario INT,
    @IdTipoAvaliacao INT
AS
BEGIN
    -- The user's evaluations of type @IdTipoAvaliacao made this month, one row per client and
    -- answered questionnaire: the evaluated user, the date and grade, the client and the answer.
    SELECT A.Id AS IdAvaliacao, A.IdAvaliado, U.Codigo AS CodAvaliado, U.Nome AS Avaliado, A.DataRealizacao AS Data,
           A.Nota AS NotaCoaching, Q.Nome AS Questionario, ISNULL(ACQ.Resposta, CR.Nome) AS Resposta,
           AC.IdCliente, C.Codigo AS CodCliente, C.Nome AS Cliente
    FROM [dbo].[Avaliacao] A
    INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
    INNER JOIN [dbo].[AvaliacaoClienteQuestionario] ACQ ON ACQ.IdAvaliacaoCliente = AC.Id AND ACQ.Ativo = 1
    INNER JOIN [dbo].[Questionario] Q ON Q.Id = ACQ.IdQuestionario
    LEFT JOIN [dbo].[Criterio] CR ON CR.Id = ACQ.IdCriterio
    LEFT JOIN [dbo].[Usuario] U ON U.Id = A.IdAvaliado
    LEFT JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
    WHERE A.IdExecutor = @IdUsuario
      AND A.IdTipoAvaliacao = @IdTipoAvaliacao
      AND A.Ativo = 1
      AND DATEDIFF(MONTH, A.DataRealizacao, GETDATE()) = 0
    ORDER BY A.DataRealizacao DESC, A.Id, C.Nome, Q.Ordem
END
