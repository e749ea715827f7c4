CREATE PROCEDURE [dbo].[SelectClienteDiaSemana]
    @IdCliente VARCHAR(MAX) = NULL,
    @IdDiaSemana VARCHAR(MAX) = NULL,
    @Ativo BIT
AS
BEGIN
    -- The route entries of the clients in @IdCliente on the weekdays in @IdDiaSemana (ids joined
    -- by commas, NULL or empty: all) that are active or inactive as @Ativo says, with their user,
    -- by client, weekday and order.
    SELECT R.Id, R.IdCliente, C.Nome AS Cliente, R.IdDiaSemana, D.Nome AS DiaSemana, R.IdUsuario, U.Nome AS Usuario,
           R.IdUsuarioCliente, R.Ordem, R.Ativo
    FROM [dbo].[Roteiro] R
    INNER JOIN [dbo].[Cliente] C ON C.Id = R.IdCliente
    LEFT JOIN [dbo].[Valor] D ON D.Id = R.IdDiaSemana
    LEFT JOIN [dbo].[Usuario] U ON U.Id = R.IdUsuario
    WHERE R.Ativo = @Ativo
      AND (ISNULL(@IdCliente, '') = '' OR ',' + @IdCliente + ',' LIKE '%,' + CAST(R.IdCliente AS VARCHAR(10)) + ',%')
      AND (ISNULL(@IdDiaSemana, '') = '' OR ',' + @IdDiaSemana + ',' LIKE '%,' + CAST(R.IdDiaSemana AS VARCHAR(10)) + ',%')
    ORDER BY C.Nome, R.IdDiaSemana, R.Ordem
END
