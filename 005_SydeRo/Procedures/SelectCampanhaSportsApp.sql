CREATE PROCEDURE [dbo].[SelectCampanhaSportsApp]
    @IdEmpresa INT,
    @IdAluno INT,
    @Aluno BIT,
    @CaminhoCampanha NVARCHAR(500)
AS
BEGIN
    -- The company's active campaigns running today, newest start first, with the image address
    -- of the app's platform (@CaminhoCampanha).
    SELECT C.Id, C.Ativo, C.Nome, C.Texto, @CaminhoCampanha + C.Imagem AS Imagem, C.DataInicio, C.DataTermino, C.IdEmpresa
    FROM [dbo].[CampanhaSports] C
    WHERE C.IdEmpresa = @IdEmpresa
      AND C.Ativo = 1
      AND CAST(C.DataInicio AS DATE) <= CAST(GETDATE() AS DATE)
      AND (C.DataTermino IS NULL OR CAST(C.DataTermino AS DATE) >= CAST(GETDATE() AS DATE))
    ORDER BY C.DataInicio DESC, C.Id DESC
END
