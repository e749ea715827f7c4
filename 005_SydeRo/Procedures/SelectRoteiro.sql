CREATE PROCEDURE [dbo].[SelectRoteiro]
    @IdUsuario INT
AS
BEGIN
    -- The user's active route: the clients of each weekday, by weekday, order and client name.
    SELECT R.Id, R.IdDiaSemana, D.Nome AS DiaSemana, R.IdCliente, C.Nome AS Cliente, C.Codigo AS CodigoCliente, R.IdUsuarioCliente,
           R.IdUsuario, R.IdEmpresa, R.Ordem, R.ReplicarRoteiro, R.Ativo, R.DataInclusao, R.DataAtualizacao
    FROM [dbo].[Roteiro] R
    INNER JOIN [dbo].[Cliente] C ON C.Id = R.IdCliente
    LEFT JOIN [dbo].[Valor] D ON D.Id = R.IdDiaSemana
    WHERE R.IdUsuario = @IdUsuario
      AND R.Ativo = 1
    ORDER BY R.IdDiaSemana, R.Ordem, C.Nome
END
