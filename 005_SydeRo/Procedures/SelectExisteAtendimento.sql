CREATE PROCEDURE [dbo].[SelectExisteAtendimento]
    @GUID NVARCHAR(100),
    @IdEmpresa INT
AS
BEGIN
    -- Whether the company already received an attendance with this GUID (the app may send it twice).
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[Atendimento] A WHERE A.GUID = @GUID AND A.IdEmpresa = @IdEmpresa) THEN 1 ELSE 0 END AS BIT)
END
