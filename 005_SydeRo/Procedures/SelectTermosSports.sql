CREATE PROCEDURE [dbo].[SelectTermosSports]
    @IdEmpresa INT
AS
BEGIN
    -- The company's terms in force: its latest active row.
    SELECT TOP 1 T.Id, T.PoliticaPrivacidadeApp, T.TermosUsoApp, T.TermosGeraisApp, T.TermosCookiesPlataforma,
           T.PoliticaPrivacidadePlataforma, T.TermosUsoPlataforma, T.LGPDPlataforma, T.Ativo, T.DataInclusao
    FROM [dbo].[Termos] T
    WHERE T.IdEmpresa = @IdEmpresa
      AND T.Ativo = 1
    ORDER BY T.Id DESC
END
