CREATE PROCEDURE [dbo].[SelectCEPValorMetro]
    @IdUsuario INT,
    @Data NVARCHAR(30)
AS
BEGIN
    -- The active prices per metre by postal code that were included or changed on or after @Data
    -- (dd/mm/yyyy; NULL or empty: all), by postal code.
    SELECT C.CEP, C.ValorMetro
    FROM [dbo].[CEPValorMetro] C
    WHERE C.Ativo = 1
      AND (ISNULL(@Data, '') = '' OR ISNULL(C.DataAtualizacao, C.DataInclusao) >= CONVERT(DATETIME, NULLIF(@Data, ''), 103))
    ORDER BY C.CEP
END
