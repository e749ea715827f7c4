CREATE PROCEDURE [dbo].[SelectFiltro_CNPJ]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdTipoCargo INT
AS
BEGIN
    -- CNPJ filter options: the CNPJ of each of the company's active clients that has one, by CNPJ.
    SELECT C.Id, C.CNPJ AS Nome
    FROM [dbo].[Cliente] C
    WHERE C.IdEmpresa = @IdEmpresa AND C.Ativo = 1 AND ISNULL(C.CNPJ, '') <> ''
    ORDER BY C.CNPJ
END
