CREATE PROCEDURE [dbo].[SelectValor]
    @Data NVARCHAR(30)
AS
BEGIN
    -- The active domain values included or changed on or after @Data (dd/mm/yyyy; NULL or empty:
    -- all), by domain and value.
    SELECT V.Id, V.Nome, V.Descricao, V.IdDominio, V.Ativo, V.DataInclusao, V.DataAtualizacao
    FROM [dbo].[Valor] V
    WHERE V.Ativo = 1
      AND (ISNULL(@Data, '') = '' OR ISNULL(V.DataAtualizacao, V.DataInclusao) >= CONVERT(DATETIME, NULLIF(@Data, ''), 103))
    ORDER BY V.IdDominio, V.Id
END
