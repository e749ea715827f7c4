CREATE PROCEDURE [dbo].[SelectValorDominio]
    @IdUsuario INT,
    @IdDominio INT
AS
BEGIN
    -- The active values of one domain, in code order.
    SELECT V.Id, V.Nome, V.Descricao, V.IdDominio, V.Ativo, V.DataInclusao
    FROM [dbo].[Valor] V
    WHERE V.IdDominio = @IdDominio
      AND V.Ativo = 1
    ORDER BY V.Id
END
