CREATE PROCEDURE [dbo].[SelectHistoricoCliente]
    @IdCliente INT
AS
BEGIN
    -- The active evaluations made at the client, newest first, with who made them and the date
    -- (dd/mm/yyyy).
    SELECT C.Nome AS Cliente, U.Id AS IdUsuario, U.Nome AS Usuario, A.Id AS IdAvaliacao,
           CONVERT(VARCHAR(10), A.DataRealizacao, 103) AS DataInclusao, A.GUID AS GUIDAvaliacao
    FROM [dbo].[AvaliacaoCliente] AC
    INNER JOIN [dbo].[Avaliacao] A ON A.Id = AC.IdAvaliacao
    INNER JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
    INNER JOIN [dbo].[Usuario] U ON U.Id = A.IdExecutor
    WHERE AC.IdCliente = @IdCliente
      AND AC.Ativo = 1
      AND A.Ativo = 1
    ORDER BY A.DataRealizacao DESC, A.Id DESC
END
