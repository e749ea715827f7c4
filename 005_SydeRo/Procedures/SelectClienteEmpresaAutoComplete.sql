CREATE PROCEDURE [dbo].[SelectClienteEmpresaAutoComplete]
    @IdEmpresa INT
AS
BEGIN
    -- The company's active clients for an autocomplete: id and name, by name.
    SELECT C.Id, C.Nome
    FROM [dbo].[Cliente] C
    WHERE C.IdEmpresa = @IdEmpresa
      AND C.Ativo = 1
    ORDER BY C.Nome
END
