CREATE PROCEDURE [dbo].[SelectSolicitacaoMaterialRealizadoMes]
    @IdUsuario INT
AS
BEGIN
    -- Per client, how many active material requests the user made there this month.
    SELECT S.IdCliente, COUNT(*) AS Quantidade
    FROM [dbo].[SolicitacaoMaterial] S
    WHERE S.IdUsuario = @IdUsuario
      AND S.Ativo = 1
      AND YEAR(S.DataInclusao) = YEAR(GETDATE()) AND MONTH(S.DataInclusao) = MONTH(GETDATE())
    GROUP BY S.IdCliente
    ORDER BY S.IdCliente
END
